/*
 * Opens the rolling trace writer for a configured file name, encoding text as UTF-8 without a byte
 * order mark and replacing characters it cannot encode rather than throwing. Create makes at most
 * two attempts. An IOException on the first path switches to a name with the app domain's friendly
 * name inserted before the extension, while any other exception ends the attempts. If no writer
 * was made, it throws InvalidOperationException naming the last path.
 */
using System;
using System.IO;
using System.Text;

namespace CYVEBEX.Tracing
{
    internal sealed class RollingStreamWriterFactory
    {
        private readonly string _fileName;

        internal RollingStreamWriterFactory(string fileName)
        {
            _fileName = fileName;
        }

        internal RollingStreamWriter Create()
        {
            RollingStreamWriter streamWriter = null;
            var encoding = GetEncodingWithFallback(new UTF8Encoding(false));
            string path = Path.GetFullPath(_fileName);
            string directory = Path.GetDirectoryName(path);
            string fileName = Path.GetFileNameWithoutExtension(path);
            string extension = Path.GetExtension(path);

            for (int retries = 0; retries < 2; retries++)
            {
                try
                {
                    streamWriter = new RollingStreamWriter(path, encoding);
                }
                catch (IOException)
                {
                    // Path may be in use, so it will try and append appdomain to the filename
                    fileName = $"{fileName}-{TryGetAppDomainName()}{extension}";
                    path = Path.Combine(directory, fileName);
                    continue;
                }
                catch (UnauthorizedAccessException)
                {
                    // If it cannot log to the location, stop retrying
                }
                catch (Exception)
                {
                    // If any other exception occurs, stop retrying
                }
                break;
            }

            if (streamWriter == null)
                throw new InvalidOperationException($"Could not create the file! File: {path}");
            return streamWriter;
        }

        private static Encoding GetEncodingWithFallback(Encoding encoding)
        {
            // Clone it and set its EncoderFallback and DecoderFallback to ReplacementFallback
            var fallbackEncoding = (Encoding)encoding.Clone();
            fallbackEncoding.EncoderFallback = EncoderFallback.ReplacementFallback;
            fallbackEncoding.DecoderFallback = DecoderFallback.ReplacementFallback;
            return fallbackEncoding;
        }

        /// <summary>
        /// Returns the current app domain's friendly name, or a new GUID string when reading it
        /// throws or gives null or whitespace, so the retry name always gets a non-blank suffix.
        /// </summary>
        private static string TryGetAppDomainName()
        {
            string appDomainName = null;
            try
            {
                appDomainName = AppDomain.CurrentDomain.FriendlyName;
            }
            catch
            {
                // ignored
            }

            if (string.IsNullOrWhiteSpace(appDomainName))
            {
                appDomainName = Guid.NewGuid().ToString();
            }

            return appDomainName;
        }
    }
}
