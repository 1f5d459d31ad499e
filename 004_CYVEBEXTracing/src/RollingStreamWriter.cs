/*
 * Keeps a trace file bounded. After a write, once the position passes the size limit, the stream
 * flushes, copies itself to a numbered backup beside it, truncates to zero and advances the backup
 * index. The index wraps at the backup count, so the oldest backup is overwritten. The writer
 * fixes these at 52428800 bytes and ten backups.
 */
using System.IO;
using System.Text;

namespace CYVEBEX.Tracing
{
    internal sealed class RollingStreamWriter : StreamWriter
    {
        internal RollingStreamWriter(string path, Encoding encoding)
            : base(new RollingFileStream(path, 52428800, 10), encoding, 4096)
        { }
    }

    internal sealed class RollingFileStream : FileStream
    {
        private readonly int _maxFileSizeInBytes;
        private readonly int _rollingFileCount;
        private int _rollingFileIndex;
        private readonly object _lock;

        /// <summary>
        /// FileMode.Create truncates any existing file at this path, so each new stream starts
        /// empty while earlier numbered backups stay on disk.
        /// </summary>
        internal RollingFileStream(string path, int maxFileSizeInBytes = 52428800, int rollingFileCount = 10)
            : base(path, FileMode.Create)
        {
            _maxFileSizeInBytes = maxFileSizeInBytes;
            _rollingFileCount = rollingFileCount;
            _rollingFileIndex = 0;

            _lock = new object();
        }


        public override void Write(byte[] array, int offset, int count)
        {
            lock (_lock)
            {
                base.Write(array, offset, count);
                // The check runs after the whole chunk is written, so the file can pass the limit
                // by up to one write before it rolls.
                if (Position > _maxFileSizeInBytes)
                {
                    BackupAndResetStream();
                }
            }
        }

        private void BackupAndResetStream()
        {
            Flush();
            File.Copy(Name, GetRollingFileName(), true);
            SetLength(0);
            _rollingFileIndex++;
            if (_rollingFileIndex >= _rollingFileCount)
            {
                _rollingFileIndex = 0;
            }
        }

        private string GetRollingFileName()
        {
            string directoryName = Path.GetDirectoryName(Name);
            string extension = Path.GetExtension(Name);
            string filenameWithoutExtension = Path.GetFileNameWithoutExtension(Name);
            // For C:\logs\trace.log at index 3 this gives C:\logs\trace-3.log.
            return $@"{directoryName}\{filenameWithoutExtension}-{_rollingFileIndex}{extension}";
        }
    }
}
