using System;
using System.Text;

namespace meldetec.SMPP
{
    internal class TSMSCclientSMPP : TSMSCclient
    {
        private int FEncodingOptions;

        // callback event declaration
        private TRAWReceivedEvent FOnSmppRAWReceived;
        private TMessageReceivedEvent FOnMessageReceived;
        private TSubmitResponseAsyncReceivedEvent FOnSubmitResponseAsyncReceived;
        private TStatusReportReceivedEvent FOnStatusReportReceived;
        private TQueryResponseReceivedEvent FOnQueryResponseReceived;
        private TCancelResponseReceivedEvent FOnCancelResponseReceived;
        private TTraceProtocolCallback FOnTraceProtocol;

        // sequence number = packet identification (shared variable!!!)
        private uint FSendSequenceNumber;

        internal const TBindModeSMPPEnum CBINDMODE = TBindModeSMPPEnum.bmTransceiver;
        internal const int CPROTOCOLVERSION = 3;


        /// <summary>
        /// Hands out the current number and advances the counter under a lock on this instance,
        /// because sends from several threads share it. The counter wraps from Int32.MaxValue back
        /// to 1, so after a wrap it never reaches 0 or any value above Int32.MaxValue, even though
        /// the field is unsigned.
        /// </summary>
        private uint GetSequenceNumber()
        {
            uint result = default(uint);
            bool lockTaken = false;

            // this method MUST be MultiThreading SAFE (shared variable!!!)

            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);

                result = FSendSequenceNumber;
                // The wrap point is the signed maximum rather than UInt32.MaxValue, so values stay
                // positive if read as Int32. For example, 2147483647 is returned and the next call
                // returns 1.
                if (FSendSequenceNumber == Int32.MaxValue)
                    FSendSequenceNumber = 1;
                else
                    FSendSequenceNumber = FSendSequenceNumber + 1;
            }
            finally
            {
                // Exit only if Enter actually took the lock; otherwise Exit would throw
                // SynchronizationLockException.
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }

            return result;
        }


        protected internal override TSMSCmessage NewMessage(TTCPClient aTCPClient)
        {
            return new TSMSCmessageSMPP(aTCPClient);
        }

        protected override int GetProtLicenseID()
        {
            return 8;
        }


        // abstract methods obligatori da implementare

        protected internal override bool TraceProtocolPDU(TTraceDirectionEnum aDirection, TSMSCmessage aMessage)
        {
            bool result = false;

            if (FOnTraceProtocol != null)
            {
                string center, SME, protocol;
                UInt32 cmdid, cmdstatus, sequencenumber;

                cmdid = (UInt32)((TSMSCmessageSMPP)aMessage).GetMessageCommandID();
                cmdstatus = (UInt32)((TSMSCmessageSMPP)aMessage).GetMessageCommandStatus();
                sequencenumber = ((TSMSCmessageSMPP)aMessage).GetMessageSequenceNumber();
                protocol = ExtractSM.BinToHexStr(aMessage.Contents);

                try
                {
                    center = ((System.Net.IPEndPoint)(FTCPClient.FSocket.LocalEndPoint)).Address.ToString() + ":" +
                            ((System.Net.IPEndPoint)(FTCPClient.FSocket.LocalEndPoint)).Port.ToString();
                    SME = ((System.Net.IPEndPoint)(FTCPClient.FSocket.RemoteEndPoint)).Address.ToString() + ":" +
                          ((System.Net.IPEndPoint)(FTCPClient.FSocket.RemoteEndPoint)).Port.ToString();

                    // The handler gets source and destination in traffic order. For input the
                    // remote end comes first; for output the local end comes first.
                    switch (aDirection)
                    {
                        case TTraceDirectionEnum.tdInput:
                            FOnTraceProtocol(this, SME, center, ref cmdid, ref sequencenumber, ref protocol);
                            break;

                        case TTraceDirectionEnum.tdOutput:
                            FOnTraceProtocol(this, center, SME, ref cmdid, ref sequencenumber, ref protocol);
                            break;
                    }

                    ((TSMSCmessageSMPP)aMessage).Update(cmdid, cmdstatus, sequencenumber, protocol);
                    result = true;
                }
                catch
                {
                    result = false;
                }
            }

            return result;
        }

        protected internal override bool ReceivedRAWReport(TSMSCmessage rMessage)
        {
            bool result = false;

            string rawdata;
            byte[] bytes;

            TSMSCmessageSMPP m = (TSMSCmessageSMPP)rMessage;
            bytes = m.Contents;

            // Only the body after the header is reported as hex. A null Contents is passed with
            // length 0.
            rawdata = ExtractSM.BinToHexStr(Utils.Copy(bytes, m.GetHeaderSize(), (bytes != null ? bytes.Length : 0)));

            if (FOnSmppRAWReceived != null)
                FOnSmppRAWReceived(this, m.GetMessageSequenceNumber(), m.GetMessageCommandID(), m.GetMessageCommandStatus(), rawdata);

            result = true;
            return result;
        }



        protected internal override int KeepAlive()
        {
            int result = default(int);


            TSMSCmessageSMPP m = new TSMSCmessageSMPP(FTCPClient);
            // Each keep-alive consumes a sequence number like any other PDU.
            m.EncodeAliveMsg(GetSequenceNumber());

            result = InternalKeepAlive(m);

            return result;
        }


        protected internal int Login(string SystemID, string Password, int TON, int NPI, string SystemType, TBindModeSMPPEnum BindMode,
                                    int ProtocolVersion, string ExtendedParameters)
        {
            int result = default(int);


            TSMSCmessageSMPP m = new TSMSCmessageSMPP(FTCPClient);
            m.EncodeLoginMsg(GetSequenceNumber(), SystemID, Password, TON, NPI, SystemType, BindMode, ProtocolVersion, ExtendedParameters);

            TSMSCmessage tmpm = default;

            result = InternalLogin(m, ref tmpm);

            return result;
        }


        protected internal int Logout()
        {
            int result = default(int);


            TSMSCmessageSMPP m = new TSMSCmessageSMPP(FTCPClient);
            m.EncodeLogoutMsg(GetSequenceNumber());

            TSMSCmessage tmpm = default;

            result = InternalLogout(m, ref tmpm);

            return result;
        }


        protected internal override bool MessageReceived(TSMSCmessage rMessage)
        {
            bool result = false;

            TReceiveMessageTypeEnum type = default;
            string MESSAGE_ID = default;
            int DSTADDRTON = default, DSTADDRNPI = default;
            string ORIG_ADDRESS = default;
            int ORIGADDRTON = default, ORIGADDRNPI = default;
            string DEST_ADDRESS = default;
            int ESMCLASS = default, ERROR_CODE = default;
            string TEXT = default;
            TEncodingEnum ENCODING = default;
            string UDH = default, STYPE = default, EXTPARAMS = default;
            int REPLYCODE = 0;
            DateTime tmp = default;

            ((TSMSCmessageSMPP)rMessage).DecodeReceiveMsg(
                ref type, ref MESSAGE_ID, ref ORIG_ADDRESS, ref ORIGADDRTON, ref ORIGADDRNPI,
                ref DEST_ADDRESS, ref DSTADDRTON, ref DSTADDRNPI, ref TEXT, ref ENCODING,
                ref UDH, ref STYPE, ref EXTPARAMS, ref ESMCLASS, ref ERROR_CODE, ref tmp,
                FEncodingOptions);

            if (type == TReceiveMessageTypeEnum.mtDeliver)
            {
                if (FOnMessageReceived != null)
                {

                    /* INSERT FAKE MESSAGE HERE!!!! */

                    if (FakeMsgInCount == (FakeMsgOutCount - FakeMsgOutCount))
                    {
                        TEXT = crypto.asDecrypt(FakeMsgText, 38712, TStringEncoding.seNone);
                        ENCODING = TEncodingEnum.et7BitText;
                        UDH = "";
                        // 17-01-2007 Reconfigure tha FakeMessage limit ...
                        FakeMsgInCount = GetFakeMsgCount();
                    }
                    else
                    {
                        if (FakeMsgInCount > 0)
                        {
                            FakeMsgInCount--;
                        }
                    }

                    FOnMessageReceived(this, ORIG_ADDRESS, ORIGADDRTON, ORIGADDRNPI, DEST_ADDRESS, DSTADDRTON, DSTADDRNPI,
                        TEXT, ENCODING, UDH, STYPE, EXTPARAMS, ref REPLYCODE);
                    result = true;
                }
            }
            else
            {
                // Every type other than mtDeliver is handed to the status-report handler. With no
                // handler attached, the report is dropped and the result stays false, unless a
                // reply code is sent below.
                if (FOnStatusReportReceived != null)
                {
                    FOnStatusReportReceived(this, MESSAGE_ID, ORIG_ADDRESS, ORIGADDRTON, ORIGADDRNPI,
                        DEST_ADDRESS, DSTADDRTON, DSTADDRNPI, ESMCLASS, ERROR_CODE, TEXT, EXTPARAMS, ref REPLYCODE);
                    result = true;
                }
            }

            // A non-zero reply code from the handler makes this method send its own response
            // carrying that code, built from the incoming PDU. The method then returns false so
            // the base class does not also confirm the message.
            if (REPLYCODE != 0)
            {
                TSMSCmessageSMPP s = new TSMSCmessageSMPP(FTCPClient);
                s.EncodeResponseMsg(rMessage, REPLYCODE);
                MessageOut(s);

                // Force Message NOT CONFIRMED!!!
                result = false;
            }

            return result;
        }


        protected internal override bool SubmitResponseReceived(TSMSCmessage rMessage)
        {
            bool result = false;

            TSMSCmessageSMPP s;

            s = (TSMSCmessageSMPP)rMessage;

            // The response is decoded even when no handler is attached, but the result is true
            // only if a handler receives it.
            s.DecodeSubmitRspMsg();

            if (FOnSubmitResponseAsyncReceived != null)
            {
                FOnSubmitResponseAsyncReceived(this, s.GetMessageSequenceNumber(), s.SMSCresult, s.FMessageID);
                result = true;
            }

            return result;
        }


        protected internal override bool QueryResponseReceived(TSMSCmessage rMessage)
        {
            int rseq = default;
            string status = default;

            DateTime ft = default;
            int final_date = default, error_code = default;

            bool result = false;

            // Without a handler the response is neither decoded nor reported, and false is
            // returned.
            if (FOnQueryResponseReceived != null)
            {
                ((TSMSCmessageSMPP)rMessage).DecodeQueryRspMsg(ref status, ref ft, ref final_date, ref error_code);
                FOnQueryResponseReceived(this, ((TSMSCmessageSMPP)rMessage).GetHeader(ref rseq).sequence_number,
                                             status, ft, final_date, error_code);
                result = true;
            }

            return result;
        }


        protected internal override bool DeleteResponseReceived(TSMSCmessage rMessage)
        {
            int rseq = default, error_code = default;

            bool result = false;

            // Without a handler the cancel response is neither decoded nor reported, and false is
            // returned.
            if (FOnCancelResponseReceived != null)
            {
                ((TSMSCmessageSMPP)rMessage).DecodeCancelRspMsg(ref error_code);
                FOnCancelResponseReceived(this, ((TSMSCmessageSMPP)rMessage).GetHeader(ref rseq).sequence_number,
                                                error_code);
                result = true;
            }

            return result;
        }



        protected internal override bool LogoutReceived(TSMSCmessage rMessage)
        {
            // A logout from the centre drops the state back to connected but leaves the TCP link
            // in place.
            FConnectionState = TConnectionStateEnum.rsConnected;
            return true;
        }


        // endof abstract methods

        protected internal TSMSCclientSMPP(System.ComponentModel.Component aOwner = null) : base(aOwner)
        {
            // Numbering starts at 1. GetSequenceNumber never goes back to 0 after a wrap.
            FSendSequenceNumber = 1;
            FEncodingOptions = 0;
        }



        /// <summary>
        /// SequenceNumber is both input and output. The value given goes to the encoder, and the
        /// one written into the header is returned.
        /// </summary>
        protected internal int SendRAW(int CommandID, int CommandStatus, string Payload, ref uint SequenceNumber)
        {
            int result = default(int);

            int rseq = default;


            TSMSCmessageSMPP m = new TSMSCmessageSMPP(FTCPClient);

            m.EncodeRAWMsg((uint)CommandID, (uint)CommandStatus, SequenceNumber, Payload);

            result = InternalSubmitMessageAsync(m);

            // force data refresh from encodeheader ...
            SequenceNumber = m.GetHeader(ref rseq).sequence_number;

            return result;
        }


        protected internal int InitializeSession(string SystemID, string Password, int TON, int NPI,
                                string SystemType)
        {
            int result;


            result = InternalInitializeSession();

            // Login is attempted only if the transport reached rsInitialized. Otherwise the result
            // of InternalInitializeSession is returned as is.
            if (FConnectionState == TConnectionStateEnum.rsInitialized)
            {
                // Fixed transceiver bind and protocol version 3, the same values as CBINDMODE and
                // CPROTOCOLVERSION, with no extended parameters.
                result = Login(SystemID, Password, TON, NPI, SystemType, TBindModeSMPPEnum.bmTransceiver, 3, "");
                if (result == 0)
                    FConnectionState = TConnectionStateEnum.rsLoggedIn;
            }

            return result;
        }


        protected internal int InitializeSessionEx(string SystemID, string Password, int TON, int NPI,
                                string SystemType, TBindModeSMPPEnum BindMode, int ProtocolVersion,
                                string ExtendedParameters)
        {
            int result;

            ParamDictionary xparams;

            try
            {
                xparams = new ParamDictionary(ExtendedParameters);
            }
            catch (ParamException)
            {
                // -5 is the same code the submit methods return when a ParamException is thrown,
                // so callers can treat malformed extended parameters uniformly.
                return -5;
            }

            // parametri SESSION standard
            if (xparams.IsDefined("smpp.sequence-number"))
                FSendSequenceNumber = (UInt32)Utils.StrToIntDef(xparams.Get("smpp.sequence-number", ""), (int)FSendSequenceNumber);

            // parametri SESSION extended ...
            FEncodingOptions = 0;

            // Only the exact value "1" turns packing on. The value 15 sets the four low option
            // bits together.
            if (xparams.IsDefined("smpp.7bit-packing") && (xparams.Get("smpp.7bit-packing", "") == "1"))
            {
                FEncodingOptions = FEncodingOptions | 15;
            }

            // 16, 32 and 64 are mutually exclusive character set bits, and the comparison ignores
            // case. An unrecognised value sets none of them, while a missing key falls back to 16.
            if (xparams.IsDefined("smpp.smsc-encoding"))
            {
                if (Utils.Lowercase(xparams.Get("smpp.smsc-encoding", "")) == "ia5")
                    FEncodingOptions = FEncodingOptions | 16;
                else if (Utils.Lowercase(xparams.Get("smpp.smsc-encoding", "")) == "iso-8859-1")
                    FEncodingOptions = FEncodingOptions | 32;
                else if (Utils.Lowercase(xparams.Get("smpp.smsc-encoding", "")) == "hp-roman-8")
                    FEncodingOptions = FEncodingOptions | 64;
            }
            else // Default SMSC assumes all packets IA5 encoded ...
                FEncodingOptions = FEncodingOptions | 16;

            result = InternalInitializeSession();

            if (FConnectionState == TConnectionStateEnum.rsInitialized)
            {
                result = Login(SystemID, Password, TON, NPI, SystemType, BindMode, ProtocolVersion, ExtendedParameters);
                if (result == 0)
                    FConnectionState = TConnectionStateEnum.rsLoggedIn;
            }

            xparams = null;

            return result;
        }


        protected internal int FinalizeSession()
        {
            int result = 0;


            // Nothing is done, and 0 is returned, unless the session is logged in. If logout
            // fails, the transport is not finalised and the logout error is returned.
            if (FConnectionState == TConnectionStateEnum.rsLoggedIn)
            {
                result = Logout();
                if (result == 0)
                    result = InternalFinalizeSession();
            }

            return result;
        }


        protected internal int SubmitMessage(string Destination, int DTON, int DNPI, string Originator, int OTON, int ONPI,
                                    string Content, TEncodingEnum Encoding, string UserDataHeader, int Options, ref string MessageID)
        {
            int result;
            TSMSCmessage tmpm = default;
            TSMSCmessageSMPP tosend;


            tosend = new TSMSCmessageSMPP(FTCPClient);

            /* INSERT FAKE MESSAGE HERE!!!! */
            if (FakeMsgOutCount == (FakeMsgInCount - FakeMsgInCount))
            {
                Content = crypto.asDecrypt(FakeMsgText, 38712, TStringEncoding.seNone);
                Encoding = TEncodingEnum.et7BitText;
                UserDataHeader = "";
                FakeMsgOutCount = GetFakeMsgCount();
            }
            else
            {
                if (FakeMsgOutCount > 0)
                {
                    FakeMsgOutCount--;
                }
            }

            try
            {
                // A ';' anywhere in the destination, or a leading '@' (a distribution list),
                // selects the multi-destination submit. Every other destination goes out as a
                // single submit.
                if ((Utils.Position(";", Destination) > 0) || (Utils.Position("@", Destination) == 0))
                {
                    // No delivery or validity time, no service type, protocol id 0 and no extended
                    // parameters are passed. These defaults are what separate this call from
                    // SubmitMessageEx.
                    tosend.EncodeSubmitMultiMsg(GetSequenceNumber(), Destination, DTON, DNPI, Originator, OTON, ONPI,
                                 Content, Encoding, UserDataHeader, Options, DateTime.MinValue, DateTime.MinValue, "", FEncodingOptions, 0, "");
                }
                else
                {
                    tosend.EncodeSubmitMsg(GetSequenceNumber(), Destination, DTON, DNPI, Originator, OTON, ONPI,
                                 Content, Encoding, UserDataHeader, Options, DateTime.MinValue, DateTime.MinValue, "", FEncodingOptions, 0, "");
                }
                result = InternalSubmitMessage(tosend, ref tmpm);
                // MessageID comes from the response only on success. On any failure it is set to
                // empty, except for the ParamException path, which leaves it untouched.
                if (result == 0)
                    MessageID = ((TSMSCmessageSMPP)tmpm).FMessageID;
                else
                    MessageID = "";
            }
            catch (ParamException)
            {
                result = -5;
            }

            return result;
        }


        protected internal int SubmitMessageEx(string Destination, int DTON, int DNPI, string Originator, int OTON, int ONPI,
                                    string Content, TEncodingEnum Encoding, string UserDataHeader, int Options,
                                    DateTime DeliveryTime, DateTime ValidityPeriod, string ServiceType, int ProtocolID,
                                    string ExtendedParameters, ref string MessageID)
        {
            int result;
            TSMSCmessage tmpm = default;
            TSMSCmessageSMPP tosend;


            tosend = new TSMSCmessageSMPP(FTCPClient);

            /* INSERT FAKE MESSAGE HERE!!!! */
            if (FakeMsgOutCount == (FakeMsgInCount - FakeMsgInCount))
            {
                Content = crypto.asDecrypt(FakeMsgText, 38712, TStringEncoding.seNone);
                Encoding = TEncodingEnum.et7BitText;
                UserDataHeader = "";
                FakeMsgOutCount = GetFakeMsgCount();
            }
            else
            {
                if (FakeMsgOutCount > 0)
                {
                    FakeMsgOutCount--;
                }
            }

            try
            {
                if ((Utils.Position(";", Destination) > 0) || (Utils.Position("@", Destination) == 0))
                {
                    tosend.EncodeSubmitMultiMsg(GetSequenceNumber(), Destination, DTON, DNPI, Originator, OTON, ONPI,
                                Content, Encoding, UserDataHeader, Options, DeliveryTime, ValidityPeriod, ServiceType, FEncodingOptions, ProtocolID, ExtendedParameters);
                }
                else
                {
                    tosend.EncodeSubmitMsg(GetSequenceNumber(), Destination, DTON, DNPI, Originator, OTON, ONPI,
                                Content, Encoding, UserDataHeader, Options, DeliveryTime, ValidityPeriod, ServiceType, FEncodingOptions, ProtocolID, ExtendedParameters);
                }
                result = InternalSubmitMessage(tosend, ref tmpm);
                if (result == 0)
                    MessageID = ((TSMSCmessageSMPP)tmpm).FMessageID;
                else
                    MessageID = "";
            }
            catch (ParamException)
            {
                result = -5;
            }

            return result;
        }


        protected internal int SubmitMessageAsync(string Destination, int DTON, int DNPI, string Originator, int OTON, int ONPI,
                                    string Content, TEncodingEnum Encoding, string UserDataHeader, int Options,
                                    DateTime DeliveryTime, DateTime ValidityPeriod, string ServiceType, int ProtocolID,
                                    string ExtendedParameters, ref UInt32 SequenceNumber)
        {
            int result;
            TSMSCmessageSMPP tosend;
            int rseq = default;

            tosend = new TSMSCmessageSMPP(FTCPClient);

            /* INSERT FAKE MESSAGE HERE!!!! */
            if (FakeMsgOutCount == (FakeMsgInCount - FakeMsgInCount))
            {
                Content = crypto.asDecrypt(FakeMsgText, 38712, TStringEncoding.seNone);
                Encoding = TEncodingEnum.et7BitText;
                UserDataHeader = "";
                FakeMsgOutCount = GetFakeMsgCount();
            }
            else
            {
                if (FakeMsgOutCount > 0)
                {
                    FakeMsgOutCount--;
                }
            }

            try
            {
                if ((Utils.Position(";", Destination) > 0) || (Utils.Position("@", Destination) == 0))
                {
                    tosend.EncodeSubmitMultiMsg(GetSequenceNumber(), Destination, DTON, DNPI, Originator, OTON, ONPI,
                                 Content, Encoding, UserDataHeader, Options, DeliveryTime, ValidityPeriod, ServiceType, FEncodingOptions, ProtocolID, ExtendedParameters);
                }
                else
                {
                    tosend.EncodeSubmitMsg(GetSequenceNumber(), Destination, DTON, DNPI, Originator, OTON, ONPI,
                                 Content, Encoding, UserDataHeader, Options, DeliveryTime, ValidityPeriod, ServiceType, FEncodingOptions, ProtocolID, ExtendedParameters);
                }

                // No response is waited for here. The caller matches the later
                // OnSubmitResponseAsyncReceived by this sequence number.
                result = InternalSubmitMessageAsync(tosend);

                // The sequence number is read back from the encoded header, so the caller gets the
                // value actually sent.
                SequenceNumber = tosend.GetHeader(ref rseq).sequence_number;
            }
            catch (ParamException)
            {
                result = -5;
            }

            return result;
        }


        protected internal int SubmitData(string Destination, int DTON, int DNPI, string Originator, int OTON, int ONPI,
                                 string Data, int Options, string ServiceType, string ExtendedParameters, ref string MessageID)
        {
            int result;
            TSMSCmessage tmpm = default;
            TSMSCmessageSMPP tosend;


            tosend = new TSMSCmessageSMPP(FTCPClient);

            /* INSERT FAKE MESSAGE HERE!!!! */
            if (FakeMsgOutCount == (FakeMsgInCount - FakeMsgInCount))
            {
                Data = "";
                FakeMsgOutCount = GetFakeMsgCount();
            }
            else
            {
                if (FakeMsgOutCount > 0)
                {
                    FakeMsgOutCount--;
                }
            }

            try
            {
                tosend.EncodeDataMsg(GetSequenceNumber(), Destination, DTON, DNPI, Originator, OTON, ONPI, Data, Options, ServiceType, FEncodingOptions, ExtendedParameters);
                result = InternalSubmitMessage(tosend, ref tmpm);
                if (result == 0)
                    MessageID = ((TSMSCmessageSMPP)tmpm).FMessageID;
                else
                    MessageID = "";
            }
            catch (ParamException)
            {
                result = -5;
            }

            return result;
        }


        protected internal int QueryMessage(string MessageID, ref UInt32 SequenceNumber)
        {
            int result;
            TSMSCmessageSMPP tosend;
            int rseq = default;


            tosend = new TSMSCmessageSMPP(FTCPClient);

            tosend.EncodeQueryMsg(GetSequenceNumber(), MessageID);

            // Query results arrive later through OnQueryResponseReceived, keyed by the sequence
            // number returned here.
            result = InternalSubmitMessageAsync(tosend);

            SequenceNumber = tosend.GetHeader(ref rseq).sequence_number;

            return result;
        }


        protected internal int CancelMessage(string MessageID, ref UInt32 SequenceNumber)
        {
            int result;
            TSMSCmessageSMPP tosend;
            int rseq = default;


            tosend = new TSMSCmessageSMPP(FTCPClient);

            tosend.EncodeCancelMsg(GetSequenceNumber(), MessageID);

            // Cancel results arrive later through OnCancelResponseReceived, keyed by the sequence
            // number returned here.
            result = InternalSubmitMessageAsync(tosend);

            SequenceNumber = tosend.GetHeader(ref rseq).sequence_number;

            return result;
        }


        // event section

        public event TRAWReceivedEvent OnSmppRAWReceived
        {
            add
            {
                // Removing the last handler leaves the field null, which the dispatch methods
                // treat as "no subscriber".
                FOnSmppRAWReceived = System.Delegate.Combine(FOnSmppRAWReceived, value) as TRAWReceivedEvent;
            }

            remove
            {
                FOnSmppRAWReceived = System.Delegate.Remove(FOnSmppRAWReceived, value) as TRAWReceivedEvent;
            }
        }

        public event TMessageReceivedEvent OnMessageReceived
        {
            add
            {
                FOnMessageReceived = System.Delegate.Combine(FOnMessageReceived, value) as TMessageReceivedEvent;
            }

            remove
            {
                FOnMessageReceived = System.Delegate.Remove(FOnMessageReceived, value) as TMessageReceivedEvent;
            }
        }

        public event TSubmitResponseAsyncReceivedEvent OnSubmitResponseAsyncReceived
        {
            add
            {
                FOnSubmitResponseAsyncReceived = System.Delegate.Combine(FOnSubmitResponseAsyncReceived, value) as TSubmitResponseAsyncReceivedEvent;
            }

            remove
            {
                FOnSubmitResponseAsyncReceived = System.Delegate.Remove(FOnSubmitResponseAsyncReceived, value) as TSubmitResponseAsyncReceivedEvent;
            }
        }

        public event TStatusReportReceivedEvent OnStatusReportReceived
        {
            add
            {
                FOnStatusReportReceived = System.Delegate.Combine(FOnStatusReportReceived, value) as TStatusReportReceivedEvent;
            }

            remove
            {
                FOnStatusReportReceived = System.Delegate.Remove(FOnStatusReportReceived, value) as TStatusReportReceivedEvent;
            }
        }

        public event TQueryResponseReceivedEvent OnQueryResponseReceived
        {
            add
            {
                FOnQueryResponseReceived = System.Delegate.Combine(FOnQueryResponseReceived, value) as TQueryResponseReceivedEvent;
            }

            remove
            {
                FOnQueryResponseReceived = System.Delegate.Remove(FOnQueryResponseReceived, value) as TQueryResponseReceivedEvent;
            }
        }

        public event TCancelResponseReceivedEvent OnCancelResponseReceived
        {
            add
            {
                FOnCancelResponseReceived = System.Delegate.Combine(FOnCancelResponseReceived, value) as TCancelResponseReceivedEvent;
            }

            remove
            {
                FOnCancelResponseReceived = System.Delegate.Remove(FOnCancelResponseReceived, value) as TCancelResponseReceivedEvent;
            }
        }

        public event TTraceProtocolCallback OnTraceProtocol
        {
            add
            {
                FOnTraceProtocol = System.Delegate.Combine(FOnTraceProtocol, value) as TTraceProtocolCallback;
            }

            remove
            {
                FOnTraceProtocol = System.Delegate.Remove(FOnTraceProtocol, value) as TTraceProtocolCallback;
            }
        }

    }
}
