/*
 * Drives a payment terminal through the POSLink library and records what happens in MySQL through
 * DbClass. The constructor loads commsetting.ini into pg's CommSetting and fills ECRRefNum.
 * Callers then set the public request fields and call ProcessCreditCard, ProcessBatch or getECRSN.
 * Each of these builds a request for pg, calls ProcessTrans, copies the response into public
 * fields and writes a log line through CNN. A payment whose ResultCode equals "000000" is also
 * stored by SaveTransResult: first a raw row in credittransinfonfc, then an insert or update on
 * credittransinfomps chosen by TransType. State is shared through this instance's public fields
 * and through static CNN members such as NFCTransOK, ECRSN and ECRIP.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Threading;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.IO;
using POSLink;

namespace POSConfig
{
    /// <summary>
    /// One instance carries both the request inputs and the last response outputs in public fields.
    /// Response fields are only overwritten when a call gets a non-null response, so after a failed
    /// call they still hold the values of an earlier call.
    /// </summary>
    public class creditNFC
    {
        /// <summary>
        /// Set only in RunPayment, and only when ProcessTrans returns OK.
        /// </summary>
        private PaymentResponse paymentResponse;
        
        /// <summary>
        /// result_code and result_txt first receive ProcessTrans's code and message. RunPayment
        /// replaces them with the terminal's ResultCode and ResultTxt when a payment response is
        /// present. ProcessBatch and getECRSN never replace them.
        /// </summary>
        public string result_code = "";
        public string result_txt = "";
        public int TenderType;
        /// <summary>
        /// TransType is sent to the terminal. SaveTransResult also uses it to choose its database
        /// branch and as the index into CNN.TransType.
        /// </summary>
        public int TransType;
        /// <summary>
        /// The single dialog that ProcessBatch shows on its own thread. It is hidden, not closed,
        /// so it can be shown again, and ShowWaitForm skips it once it has been disposed.
        /// </summary>
        WaitForm waitForm = new WaitForm();
        /// <summary>
        /// The constructor assigns pg's CommSetting. Each operation assigns a request object to pg
        /// before calling ProcessTrans and then reads the matching response property.
        /// </summary>
        public PosLink pg = new PosLink();
        private ProcessTransResult result = new ProcessTransResult();

        /// <summary>
        /// The constructor replaces this with the TIMEOUT value from commsetting.ini. A value of -1
        /// becomes 120000.
        /// </summary>
        public int OpTimeout = 10000;
        /// <summary>
        /// Goes unquoted into the update statements for TransType 4, 15, 16, 17 and 19, so it must
        /// be set to the target invoice before a payment of those types.
        /// </summary>
        public int InvoiceID1 = -1;
        /// <summary>
        /// Amount, TipAmt and TaxAmt are decimal strings in whole currency units. ProcessCreditCard
        /// multiplies each by 100 before sending it; empty means not sent.
        /// </summary>
        public string Amount = "";
        public string CashBackAmt = "";
        public string OrigRefNum = "";
        public string InvNum = "";
        public string ClerkID = "";
        public string TipAmt = "";
        public string TaxAmt = "";
        /// <summary>
        /// The constructor fills this from CNN.getmac(). It is put on the request only when
        /// non-empty and is stored in the VarLenFIDValue column.
        /// </summary>
        public string ECRRefNum = "";
        public string PONum = "";
        public string Street = "";
        public string Zip = "";
        public string ExtData = "";
        public string AuthCode = "";
        public string ResultCode = "";
        public string ResultTxt = "";
        public string RefNum = "";
        public string AvsResponse = "";
        public string CvResponse = "";
        public string Timestamp = "";
        public string HostCode = "";
        public string RequestedAmt = "";
        public string ApprovedAmt = "";
        public string RemainingBalance = "";
        public string ExtraBalance = "";
        public string HostResponse = "";
        /// <summary>
        /// Trimmed when copied from the response. Its last four characters go to CClastfor and the
        /// whole value to AcctNo.
        /// </summary>
        public string BogusAccountNum = "";
        public string CardType = "";
        public string Message = "";
        public string ResponseExtData = "";
        public string ResponseAuthCode = "";

        public int EDCType = 0;
        public int BatchTransType = 1;
        /// <summary>
        /// ProcessBatch returns at once, without touching the terminal, while this is empty.
        /// </summary>
        public string BatchTimestamp = "";
        public string CreditCount = "";
        public string CreditAmount = "";
        public string DebitCount = "";
        public string DebitAmount = "";
        public string TID = "";
        public string MID = "";
        public string HostTraceNum = "";
        public string BatchNum = "";

        /// <summary>
        /// FirstName, LastName, ExpDate and CreditHolder are filled by SaveTransResult from tags in
        /// ResponseExtData.
        /// </summary>
        public string FirstName = "";
        public string LastName = "";
        public string ExpDate = "";
        public int CustomerID = -1;
        public string CreditHolder = "";
        public string TestAmount = "";
        /// <summary>
        /// getECRSN fills this field and the log lines use it, but every database row is tagged
        /// with the static CNN.ECRSN instead.
        /// </summary>
        public string ECRSN = "";
        /// <summary>
        /// Static, so it is shared by all instances. ProcessBatch clears it before starting the
        /// dialog thread, ShowWaitForm sets it to 1, and ProcessBatch spins until it sees 1.
        /// volatile makes sure the spinning thread reads the other thread's write.
        /// </summary>
        private static volatile int iThreadRunFlag = 0;

        /// <summary>
        /// Comm settings are loaded first so that pg is configured before any request. If
        /// commsetting.ini is missing, a message box is shown and pg keeps its default CommSetting.
        /// </summary>
        public creditNFC()
        {          
            NFCcommsetting();
            ECRRefNum=CNN.getmac();
            result_code = "";
            result_txt = "";
        }
       

        private void threadTrans()
        {

        }

        /// <summary>
        /// Sends the PaymentRequest already assigned to pg and blocks until the terminal answers.
        /// It then copies the response into the public fields, saves it on the "000000" code and
        /// always logs. It ends by setting CNN.NFCTransOK to 1, after clearing at the start of
        /// ProcessCreditCard.
        /// </summary>
        private void RunPayment()
        {
            result = pg.ProcessTrans();
            result_code = result.Code.ToString();
            result_txt = result.Msg;
            // Only OK carries a PaymentResponse. ActionTimeout and every other code are only
            // logged, with this instance's ECRSN and CNN.ECRIP.
            if (result.Code == ProcessTransResultCode.OK)
            {
                paymentResponse = pg.PaymentResponse;
                // A response without ResultCode is handled the same as a missing one: it is logged
                // as an unknown error and no field is copied.
                if (paymentResponse != null && paymentResponse.ResultCode != null)
                {
                    
                    ResultCode = paymentResponse.ResultCode;
                    ResultTxt = paymentResponse.ResultTxt;
                    RefNum = paymentResponse.RefNum;
                    AvsResponse = paymentResponse.AvsResponse;
                    CvResponse = paymentResponse.CvResponse;
                    Timestamp = paymentResponse.Timestamp;
                    HostCode = paymentResponse.HostCode;
                    RequestedAmt = paymentResponse.RequestedAmount;
                    ApprovedAmt = paymentResponse.ApprovedAmount;
                    RemainingBalance = paymentResponse.RemainingBalance;
                    ExtraBalance = paymentResponse.ExtraBalance;
                    HostResponse = paymentResponse.HostResponse;
                    BogusAccountNum = paymentResponse.BogusAccountNum.Trim();
                    CardType = paymentResponse.CardType;
                    Message = paymentResponse.Message;
                    ResponseExtData = paymentResponse.ExtData;
                    ResponseAuthCode = paymentResponse.AuthCode;
                    // From here on, result_code holds the terminal's own result code, not the
                    // ProcessTrans code.
                    result_code = ResultCode;
                    result_txt = ResultTxt;
                    // Only this exact code writes to the database. Any other terminal result is
                    // logged below and nothing else.
                    if (ResultCode=="000000")
                    {
                       SaveTransResult();
                    }
                    
                    string dispString = "ProcessCreditCard Response for InvNum=" + InvNum + " PONum=" + PONum;                  
                    dispString += ":ResultCode=" + ResultCode + "|ResultTxt=" + ResultTxt + "|RefNum=" + RefNum ;
                    dispString += "|RequestedAmt=" + RequestedAmt + "|ApprovedAmt=" + ApprovedAmt + "|CardType=" + CardType + "|ResponseAuthCode=" + ResponseAuthCode;
                    dispString += "|AvsResponse=" + AvsResponse + "|CvResponse=" + CvResponse;
                    dispString += "|Timestamp=" + Timestamp + "|HostCode=" + HostCode + "|RemainingBalance=" + RemainingBalance ;
                    dispString += "|ExtraBalance=" + ExtraBalance + "|HostResponse=" + HostResponse + "|BogusAccountNum=" + BogusAccountNum;
                    dispString += "|Message=" + Message + "|ResponseExtData=" + ResponseExtData;
                    CNN.WriteLog(dispString);
                }
                else
                {
                    CNN.WriteLog("Error Message:Unknown error: pg.PaymentResponse is null." + "Error Code:" + result_code + " Error Message:" + result_txt + "|ECR SN:" + ECRSN + "|ECR IP:" + CNN.ECRIP);
                                  
                }
            }
            else if (result.Code == ProcessTransResultCode.ActionTimeout)
            {
                CNN.WriteLog("Error Message:Action Timeout." + "Error Code:" + result_code + " Error Message:" + result_txt + "|ECR SN:" + ECRSN + "|ECR IP:" + CNN.ECRIP);

            }
            else
            {
                CNN.WriteLog("Error Message:Error Processing Payment." + "Error Code:" + result_code + " Error Message:" + result_txt + "|ECR SN:" + ECRSN + "|ECR IP:" + CNN.ECRIP);

            }
            // Reached on every path that does not throw, whatever the result, so the flag means
            // that the call finished, not that it was approved.
            CNN.NFCTransOK = 1;
           
        }

        /// <summary>
        /// Returns the status that pg reports at the moment of the call; nothing is cached.
        /// </summary>
        public int ECRStatus()
        {
              
   
            return pg.GetReportedStatus();
          
        }

        private void WatchECRStatus()
        
        {
            while (true)
            {
                CNN.ECRstatus = pg.GetReportedStatus();
            }
        }

        /// <summary>
        /// Builds a PaymentRequest from the public fields, logs it, and then runs it at once
        /// through RunPayment on the calling thread. The call blocks until the terminal answers.
        /// </summary>
        public void ProcessCreditCard()
        {
            // Cleared before anything else. While a payment started here is still running,
            // CNN.NFCTransOK reads 0.
            CNN.NFCTransOK = 0;
                PaymentRequest paymentRequest = new PaymentRequest();

                paymentRequest.TenderType = this.TenderType;
                paymentRequest.TransType = this.TransType;
            if (Amount == "")
            {
                paymentRequest.Amount = "";
            }
            else
            {
                Double tmpAmount = Convert.ToDouble(Amount);
                tmpAmount = tmpAmount * 100;
                string amtString = Convert.ToString(tmpAmount);
                paymentRequest.Amount = amtString;

            }
            // Only the request gets the scaled value. The TipAmt field stays in whole units, and
            // SaveTransResult formats it as the tip later.
            if (TipAmt == "")
            {
                paymentRequest.TipAmt = "";
            }
            else
            {
                Double tmpAmount = Convert.ToDouble(TipAmt);
                tmpAmount = tmpAmount * 100;
                string amtString = Convert.ToString(tmpAmount);
                paymentRequest.TipAmt = amtString;

            }
            if (TaxAmt == "")
            {
                paymentRequest.TaxAmt = "";
            }
            else
            {
                Double tmpAmount = Convert.ToDouble(TaxAmt);
                tmpAmount = tmpAmount * 100;
                string amtString = Convert.ToString(tmpAmount);
                paymentRequest.TaxAmt = amtString;

            }
                paymentRequest.OrigRefNum = OrigRefNum;
                paymentRequest.InvNum = InvNum;
                paymentRequest.ClerkID = ClerkID;
                // When ECRRefNum is empty, the request keeps its own default for this property.
                if (ECRRefNum.Length > 0)
                {
                    paymentRequest.ECRRefNum = ECRRefNum;
                }
                paymentRequest.PONum = PONum;
            // The field itself is cut to its first 32 characters, so the log line and any later
            // call on this instance also see the shortened value.
            if (Street.Length > 32) Street = Street.Substring(0, 32);
                paymentRequest.Street = Street;
                paymentRequest.Zip = Zip;
                paymentRequest.ExtData = ExtData;
                paymentRequest.AuthCode = AuthCode;
            // The log shows the amounts after scaling by 100, exactly as they are sent.
            string dispString = "ProcessCreditCard Start:InvNum=" + InvNum + "|PONum=" + PONum + "|TenderType=" + TenderType
                            + "|TransType=" + TransType + "|Amount=" + paymentRequest.Amount+"|TipAmt="+ paymentRequest.TipAmt +"|paymentRequest.TaxAmt="+ paymentRequest.TaxAmt
                            + "|OrigRefNum=" + OrigRefNum + "|ClerkID=" + ClerkID + "|ECRRefNum=" + ECRRefNum
                            + "|Street=" + Street + "|Zip=" + Zip + "|AuthCode=" + AuthCode + "|ExtData=" + ExtData;
                CNN.WriteLog(dispString);
                this.pg.PaymentRequest = paymentRequest;
                this.RunPayment();
        }

      
        /// <summary>
        /// Runs on the STA thread that ProcessBatch starts. The flag is set before ShowDialog
        /// because ShowDialog blocks this thread until ProcessBatch hides the form.
        /// CheckForIllegalCrossThreadCalls is a static setting, so turning it off affects every
        /// control in the process. An ObjectDisposedException raised while showing the form is
        /// swallowed.
        /// </summary>
        private void ShowWaitForm()
        {
 

            try
            {
                Control.CheckForIllegalCrossThreadCalls = false;
                iThreadRunFlag = 1;
                
                if (waitForm.IsDisposed == false)
                {
                    if (waitForm.Visible == false)
                    {
                        waitForm.ShowDialog();
                    }

                }
            }
            catch (ObjectDisposedException)
            { }
        }
        /// <summary>
        /// Closes a batch while the wait dialog is on screen. ProcessTrans runs on the calling
        /// thread, and the dialog runs on a second STA thread. After a response with a ResultCode,
        /// it marks this terminal's open rows in credittransinfomps as closed.
        /// </summary>
        public void ProcessBatch()
        {
            if (BatchTimestamp == "") return;
            BatchRequest batchRequest = new BatchRequest();
            batchRequest.EDCType = EDCType;
            batchRequest.TransType = BatchTransType;
            batchRequest.Timestamp = BatchTimestamp;

          
            // The flag must be 0 before the thread starts; otherwise the wait loop below could
            // pass on a value left over from an earlier batch.
            iThreadRunFlag = 0;
            ThreadStart ts = new ThreadStart(ShowWaitForm);
            Thread t = new Thread(ts);
            t.TrySetApartmentState(ApartmentState.STA);
            // Spins until the dialog thread has started, then yields briefly before the blocking
            // ProcessTrans call.
            t.Start();
            while (!t.IsAlive) ;
            Thread.Sleep(1);
            this.pg.BatchRequest = batchRequest;
            ProcessTransResult result = pg.ProcessTrans();
            // After ProcessTrans returns, waits until ShowWaitForm has set the flag. This ensures
            // the dialog thread has got as far as ShowDialog before the form is hidden.
            while (true)
            {
                if (iThreadRunFlag == 1) break;
            }
            
            // Invoke needs the form's window handle, which ShowDialog creates. Any exception from
            // Invoke is swallowed.
            Thread.Sleep(100);
            try
            {
                // Hide runs on the dialog's own thread. Hiding a modal form ends its ShowDialog
                // call, so the dialog thread can finish.
                waitForm.Invoke(new MethodInvoker(waitForm.Hide));
            }
            catch
            { }
            // Unlike RunPayment, these keep the ProcessTrans code and message even when a batch
            // response arrives.
            result_code = result.Code.ToString();
            result_txt = result.Msg;
            if (result.Code == ProcessTransResultCode.OK)
            {           
                BatchResponse batchResponse =pg.BatchResponse;
                if (batchResponse != null && batchResponse.ResultCode != null)
                {        
                   
                    ResultCode = batchResponse.ResultCode;
                    ResultTxt = batchResponse.ResultTxt;
                    CreditCount = batchResponse.CreditCount;
                    CreditAmount = batchResponse.CreditAmount;
                    DebitCount =batchResponse.DebitCount;
                    DebitAmount =batchResponse.DebitAmount;
                    // Timestamp is shared with payment results, so after a batch it holds the
                    // batch's timestamp.
                    Timestamp =batchResponse.Timestamp;
                    TID =batchResponse.TID;
                    MID =batchResponse.MID;
                    HostTraceNum =batchResponse.HostTraceNum;
                    BatchNum = batchResponse.BatchNum;
                    ResponseAuthCode = batchResponse.AuthCode;
                    HostCode = batchResponse.HostCode;
                    HostResponse = batchResponse.HostResponse;
                    Message =batchResponse.Message;
                    ResponseExtData = batchResponse.ExtData;
                    string dispString = "ProcessBatch Response for below Timestamp=" + Timestamp;
                    dispString += ":ResultCode=" + ResultCode + "|ResultTxt=" + ResultTxt + "|CreditCount=" + CreditCount
                        + "|CreditAmount=" + CreditAmount + "|DebitCount=" + DebitCount + "|DebitAmount=" + DebitAmount
                        +"|TID="+TID;
                    dispString += "|MID=" + MID + "|HostTraceNum=" + HostTraceNum + "|BatchNum=" + BatchNum;
                    dispString += "|HostCode=" + HostCode + "|HostRespons=" + HostResponse;
                    dispString += "|ResponseAuthCode=" + ResponseAuthCode;
                    dispString += "|Message=" + Message + "|ResponseExtData=" + ResponseExtData;
                    // Runs whenever the response has any ResultCode, whatever its value. It sets
                    // IsCloseBatch and IsCaptured to 1 on every row whose host equals CNN.ECRSN
                    // and whose IsCloseBatch is 0.
                    DbClass DBC1 = new DbClass(CNN.ServerName, "posuser", CNN.UserPass, CNN.DBname, CNN.ServerCode);
                    string sql = "update credittransinfomps set IsCloseBatch =1,IsCaptured=1 where IsCloseBatch=0  and   host ='" + SqlStr(CNN.ECRSN) + "' ";
                    DBC1.UpdateDB(DBC1.Mysqlconn, sql, null);
                    DBC1.Mysqlconn.Close();
                    DBC1.Mysqlconn.Dispose();
                    DBC1 = null;
                    CNN.WriteLog(dispString);
                }
                else
                {
                    CNN.WriteLog("Error Message:Unknown error: BatchResponse is null." + "Error Code:" + result_code + "Error Message:" + result_txt + "|ECR SN:" + ECRSN + "|ECR IP:" + CNN.ECRIP);
                                  
                }
          
            }
            else if (result.Code == ProcessTransResultCode.ActionTimeout)
            {
                CNN.WriteLog("Error Message:Action Timeout." + "Error Code:" + result_code + "Error Message:" + result_txt + "|ECR IP:" + CNN.ECRIP + "|ECR SN:" + ECRSN);

            }
            else
            {
                CNN.WriteLog("Error Processing Manage:Error Code:" + result_code + "Error Message:" + result_txt + "|ECR IP:" + CNN.ECRIP + "|ECR SN:" + ECRSN);

            }
 
         
        }

        /// <summary>
        /// Sends a manage request of type INIT with Upload 0 and stores the terminal's SN in this
        /// instance's ECRSN. CNN.ECRSN is not changed here.
        /// </summary>
        public void getECRSN()
        {
            CNN.WriteLog("get ECR SN:Start");
                ManageRequest manageRequest = new ManageRequest();
                manageRequest.TransType = manageRequest.ParseTransType("INIT");
                manageRequest.Upload = Convert.ToInt32("0");
                this.pg.ManageRequest = manageRequest;
                ProcessTransResult result = pg.ProcessTrans();
                result_code = result.Code.ToString();
                result_txt = result.Msg;
                if (result.Code == ProcessTransResultCode.OK)
                {
                   
                    ManageResponse manageResponse = pg.ManageResponse;
                    if (manageResponse != null && manageResponse.ResultCode != null)
                    {
                        ResultCode = manageResponse.ResultCode;
                        ResultTxt = manageResponse.ResultTxt;
                        ECRSN = manageResponse.SN;
                        string dispString = "get ECR SN";
                        dispString += ":ResultCode=" + ResultCode + "|ResultTxt=" + ResultTxt + "|ECR SN=" + ECRSN;                       
                        CNN.WriteLog(dispString);
                    }
                    else
                    {
                        CNN.WriteLog("Error Code:" + result_code + "Error Message:" + result_txt + "|ECR IP:" + CNN.ECRIP + "|ECR SN:" + ECRSN);
                                 
                    }
                }
                else if (result.Code == ProcessTransResultCode.ActionTimeout)
                {
                    CNN.WriteLog("Error Message:Action Timeout." + "Error Code:" + result_code + "Error Message:" + result_txt + "|ECR IP:" + CNN.ECRIP + "|ECR SN:" + ECRSN);
   
                }
                else
                {
                     CNN.WriteLog("Error Processing Manage:Error Code:" + result_code + "Error Message:" + result_txt + "|ECR IP:" + CNN.ECRIP + "|ECR SN:" + ECRSN);
   
                   
                }

        }

        /// <summary>
        /// Turns an amount in hundredths into whole units with the "0.00" pattern. Example: "1250"
        /// gives 12.5, formatted as "12.50". Blank or unparseable input gives "0.00".
        /// </summary>
        private string ToDoubStr(string str)
        {
            if (str.Trim().Length == 0) return "0.00";
            double outValue = 0.00; 
            try
            {
                outValue=Double.Parse(str.Trim());
            }
            catch
            {
                return "0.00";
            }
            return CNN.StringFormat(outValue/100, "0.00");
 
        }
        /// <summary>
        /// Subtracts the tip from the authorized amount, both in whole units. Example: "12.50" and
        /// "2.00" give "10.50". A blank amount, or one that will not parse, gives "0.00", and a tip
        /// that will not parse counts as 0.
        /// </summary>
        private string getPurchase(string strAuth,string strTip)
        {
            if (strAuth.Trim().Length == 0) return "0.00";
            double amount = 0.00;
            double tip = 0;
            try
            {
                amount = Double.Parse(strAuth.Trim());
            }
            catch
            {
               
                return "0.00";
            }
            try
            {
                tip = Double.Parse(strTip.Trim());
            }
            catch
            {

                tip = 0;
            }
           
            return CNN.StringFormat(amount-tip, "0.00");
        }

        /// <summary>
        /// Null becomes an empty string. Any other value goes through MySqlHelper.EscapeString so
        /// it can be placed inside the single-quoted literals that the statements below build.
        /// </summary>
        private static string SqlStr(string str)
        {
            if (str == null) return "";
            return MySqlHelper.EscapeString(str);
        }


        /// <summary>
        /// Opens one DbClass connection and closes it at the end. It writes a raw copy of every
        /// field to credittransinfonfc, then one insert or update on credittransinfomps chosen by
        /// TransType. It then runs a second update when updatesql is filled. Unless called
        /// directly, it runs only from RunPayment after the "000000" code.
        /// </summary>
        public void SaveTransResult()
        {

            DbClass DBC1 = new DbClass(CNN.ServerName, "posuser", CNN.UserPass, CNN.DBname, CNN.ServerCode);
            DateTime curDT = DateTime.Now;

            string sql = "";
            string updatesql="";
            // The batch columns get whatever the batch fields hold, which is their defaults or the
            // values from this instance's last ProcessBatch. The column Timstamp is spelled as in
            // the table.
            string str1 = "insert into credittransinfonfc(InvNum,PONum,TenderType,TransType,OrigRefNum,ECRRefNum,RequestedAmt,ApprovedAmt,TipAmt,TaxAmt,";
            str1 +="RemainingBalance,ExtraBalance,AuthCode,ResponseAuthCode,BogusAccountNum,CardType,CvResponse,HostCode,HostResponse,Message,";
            str1+="RefNum,ResultCode,ResultTxt,Timstamp,ExtData,ResponseExtData,EDCType,CreditCount,CreditAmount,DebitCount,DebitAmount,TID,MID,HostTraceNum,BatchNum,host) ";
            str1 += " values('" + SqlStr(InvNum) + "','" + SqlStr(PONum) + "','" + TenderType + "','" + TransType + "','" + SqlStr(OrigRefNum) + "','" + SqlStr(ECRRefNum) + "','" + SqlStr(RequestedAmt)
                             + "','" + SqlStr(ApprovedAmt) + "','" + SqlStr(TipAmt) + "','" + SqlStr(TaxAmt) + "'," ;
            str1 += "'" + SqlStr(RemainingBalance) + "','" + SqlStr(ExtraBalance) + "','" + SqlStr(AuthCode) + "','" + SqlStr(ResponseAuthCode) + "','" ;
            str1 += SqlStr(BogusAccountNum) + "','" + SqlStr(CardType) + "','" + SqlStr(CvResponse) + "','" + SqlStr(HostCode) + "','" + SqlStr(HostResponse) + "','" + SqlStr(Message) + "',";
            str1 += "'" + SqlStr(RefNum) + "','" + SqlStr(ResultCode) + "','" + SqlStr(ResultTxt) + "','" + SqlStr(Timestamp) + "','" + SqlStr(ExtData) + "','" + SqlStr(ResponseExtData) + "','" + EDCType + "',";
            str1 += "'"+SqlStr(CreditCount) + "','" + SqlStr(CreditAmount) + "','" + SqlStr(DebitCount) + "','" + SqlStr(DebitAmount) + "','" + SqlStr(TID) + "','" + SqlStr(MID) + "','" + SqlStr(HostTraceNum) + "','" + SqlStr(BatchNum)
                         + "','" + SqlStr(CNN.ECRSN) + "') ";
            DBC1.UpdateDB(DBC1.Mysqlconn, str1, null);
            // The log shows each single quote as '|'.
            CNN.WriteLog("NFC Save Trans Result:" + str1.Replace("'", "|").Replace("'", "|"));
   
            string CCNum = "";

            // Both tags must be present. CCNum takes the single character right after the
            // 13-character opening tag, for example "1" from "<PLEntryMode>1</PLEntryMode>", and
            // it is stored in the Track2 column.
            if (this.ResponseExtData.IndexOf("<PLEntryMode>") != -1 && this.ResponseExtData.IndexOf("</PLEntryMode>") != -1)
            {
                string tmp1 = this.ResponseExtData.Substring(this.ResponseExtData.IndexOf("<PLEntryMode>") + 13);
                CCNum = tmp1.Substring(0, 1);
            }
            if (this.ResponseExtData.IndexOf("<ExpDate>") != -1 && this.ResponseExtData.IndexOf("</ExpDate>") != -1)
            {
                // 9 is the length of "<ExpDate>". The value is everything up to the closing tag
                // that follows.
                string tmp1 = this.ResponseExtData.Substring(this.ResponseExtData.IndexOf("<ExpDate>") + 9);
                ExpDate = tmp1.Substring(0, tmp1.IndexOf("</ExpDate>"));

            }
            if (this.ResponseExtData.IndexOf("<PLNameOnCard>") != -1 && this.ResponseExtData.IndexOf("</PLNameOnCard>") != -1)
            {
                // 14 is the length of "<PLNameOnCard>". The name is split at the first '/':
                // "AAA/BBB" gives FirstName "AAA" and LastName "BBB", each cut to 20 characters.
                // With no '/', or with '/' first, the whole name stays in LastName and FirstName
                // keeps its old value.
                string tmp1 = this.ResponseExtData.Substring(this.ResponseExtData.IndexOf("<PLNameOnCard>") + 14);
                LastName = tmp1.Substring(0, tmp1.IndexOf("</PLNameOnCard>"));
                CreditHolder = LastName;
                int x = LastName.IndexOf("/");
                if (x > 0)
                {
                    FirstName = LastName.Substring(0, x);
                    if (FirstName.Length > 20) FirstName = FirstName.Substring(0, 20);
                    LastName = LastName.Substring(x + 1);
                    if (LastName.Length > 20) LastName = LastName.Substring(0, 20);
                }

            }
   
            // Example: TipAmt "2" becomes "2.00", and empty becomes "0.00". Text that will not
            // parse throws, after the credittransinfonfc row has already been written.
            string tipStr = CNN.StringFormat(TipAmt == "" ? 0 : Convert.ToDouble(TipAmt), "0.00");   //TipAmt 以元计, ApprovedAmt 以分计
            // A TransType not listed leaves both sql and updatesql empty, so only the
            // credittransinfonfc row is written.
            switch (TransType)
            {
                // Column order matters: AvsZip gets Zip and AuthCode gets ResponseAuthCode.
                // TranCode gets CNN.TransType[TransType], RecordNo gets ResultCode and OperatorID
                // gets ClerkID. cvvdata gets CvResponse, AvsAddress gets AvsResponse and
                // AcqRefData gets ResultTxt plus Message. TransactionIDVCode gets RefNum,
                // VarLenFIDValue gets ECRRefNum and isVoid gets 0.
                case 1:
                case 6:
                    #region sale by
                    sql = "insert into credittransinfomps(InvoiceID, CClastfor,AcctNo, CardType, AmountAuthorize, AmountGratuity,TimStamp, AvsZip, ";
                    sql += "AuthCode, TranCode, RecordNo, OperatorID,cvvdata,AvsAddress,AcqRefData,TransactionIDVCode,VarLenFIDValue,isVoid,FirstName,LastName,ExpDate,Track2,AmountPurchase,host) ";

                    // Amounts are unquoted numbers. Example: ApprovedAmt "1250" with TipAmt "2"
                    // stores 12.50 as AmountAuthorize, 2.00 as AmountGratuity and 10.50 as
                    // AmountPurchase.
                    sql += "  values("
                    + "'" + SqlStr(InvNum) + "','"
                    + SqlStr(BogusAccountNum.Length > 4 ? BogusAccountNum.Substring(BogusAccountNum.Length - 4) : BogusAccountNum) + "', '"
                    + SqlStr(BogusAccountNum) + "','" + SqlStr(CardType) + "'," + ToDoubStr(ApprovedAmt) + ","
                    + tipStr + " ,"
                    + CNN.GetDateStr(curDT) + ",'" + SqlStr(Zip) + "',"
                    + "'" + SqlStr(ResponseAuthCode) + "','"
                    + CNN.TransType[TransType] + "','" + SqlStr(ResultCode) + "','" + SqlStr(ClerkID) + "','"
                    + SqlStr(CvResponse) + "','" + SqlStr(AvsResponse.Replace("'", " ")) + "','" + SqlStr(ResultTxt + " " + Message)
                    + "','" + SqlStr(RefNum) + "','" + SqlStr(ECRRefNum) + "',0,'"
                     + SqlStr(FirstName.Replace("'", " ")) + "','" + SqlStr(LastName.Replace("'", " ")) + "','" + SqlStr(ExpDate) + "','"
                     + SqlStr(CCNum) + "'," + getPurchase(ToDoubStr(ApprovedAmt), tipStr) + " ,'"
                     + SqlStr(CNN.ECRSN) + "' )";
                    #endregion
                    break;
                // Same columns and values as the first branch, plus IsCaptured and IsCloseBatch,
                // both 0.
                case 2:
                    #region preauth
                    sql = "insert into credittransinfomps(InvoiceID, CClastfor,AcctNo, CardType, AmountAuthorize, AmountGratuity,TimStamp, AvsZip, ";
                    sql += "AuthCode, TranCode, RecordNo, OperatorID,cvvdata,AvsAddress,AcqRefData,TransactionIDVCode,VarLenFIDValue,isVoid,FirstName,LastName,ExpDate,Track2,AmountPurchase,IsCaptured,IsCloseBatch,host ) ";
                    sql += "  values("
                    + "'" + SqlStr(InvNum) + "','"
                    + SqlStr(BogusAccountNum.Length > 4 ? BogusAccountNum.Substring(BogusAccountNum.Length - 4) : BogusAccountNum) + "', '"
                    + SqlStr(BogusAccountNum) + "','" + SqlStr(CardType) + "'," + ToDoubStr(ApprovedAmt) + ","
                    + tipStr + " ,"
                    + CNN.GetDateStr(curDT) + ",'" + SqlStr(Zip) + "',"
                    + "'" + SqlStr(ResponseAuthCode) + "','"
                    + CNN.TransType[TransType] + "','" + SqlStr(ResultCode) + "','" + SqlStr(ClerkID) + "','"
                    + SqlStr(CvResponse) + "','" + SqlStr(AvsResponse.Replace("'", " ")) + "','" + SqlStr(ResultTxt + " " + Message)
                    + "','" + SqlStr(RefNum) + "','" + SqlStr(ECRRefNum) + "',0,'"
                     + SqlStr(FirstName.Replace("'", " ")) + "','" + SqlStr(LastName.Replace("'", " ")) + "','" + SqlStr(ExpDate) + "','"
                     + SqlStr(CCNum) + "'," + getPurchase(ToDoubStr(ApprovedAmt), tipStr) + " ,0,0,'"
                     + SqlStr(CNN.ECRSN) + "' )";
                    #endregion
                    break;
                    
                // Like the previous branch, but IsCaptured and IsCloseBatch are 1, and RefNo gets
                // the request's AuthCode, not the response's.
                case 3:
                    #region PostAuth
                    sql = "insert into credittransinfomps(InvoiceID, CClastfor,AcctNo, CardType, AmountAuthorize, AmountGratuity,TimStamp, AvsZip, ";
                    sql += "AuthCode, TranCode, RecordNo, OperatorID,cvvdata,AvsAddress,AcqRefData,TransactionIDVCode,VarLenFIDValue,isVoid,FirstName,LastName,ExpDate,Track2,AmountPurchase,IsCaptured,IsCloseBatch,host,RefNo ) ";
                    sql += "  values("
                    + "'" + SqlStr(InvNum) + "','"
                    + SqlStr(BogusAccountNum.Length > 4 ? BogusAccountNum.Substring(BogusAccountNum.Length - 4) : BogusAccountNum) + "', '"
                    + SqlStr(BogusAccountNum) + "','" + SqlStr(CardType) + "'," + ToDoubStr(ApprovedAmt) + ","
                    + tipStr + " ,"
                    + CNN.GetDateStr(curDT) + ",'" + SqlStr(Zip) + "',"
                    + "'" + SqlStr(ResponseAuthCode) + "','"
                    + CNN.TransType[TransType] + "','" + SqlStr(ResultCode) + "','" + SqlStr(ClerkID) + "','"
                    + SqlStr(CvResponse) + "','" + SqlStr(AvsResponse.Replace("'", " ")) + "','" + SqlStr(ResultTxt + " " + Message)
                    + "','" + SqlStr(RefNum) + "','" + SqlStr(ECRRefNum) + "',0,'"
                     + SqlStr(FirstName.Replace("'", " ")) + "','" + SqlStr(LastName.Replace("'", " ")) + "','" + SqlStr(ExpDate) + "','"
                     + SqlStr(CCNum) + "'," + getPurchase(ToDoubStr(ApprovedAmt), tipStr) + " ,1,1,'"
                     + SqlStr(CNN.ECRSN) + "','"
                     + SqlStr(AuthCode) + "' )";
                    #endregion
                    break;
                // This insert has no ExpDate, Track2 or AmountPurchase columns, and it sets
                // IsCaptured, IsVoid and IsCloseBatch to 1. The update below then sets the same
                // three flags on the row for InvoiceID1.
                case 4:
                    #region refund
                    sql = "insert into credittransinfomps(InvoiceID, CClastfor,AcctNo, CardType, AmountAuthorize, AmountGratuity,TimStamp, AvsZip, ";
                    sql += "AuthCode, TranCode, RecordNo, OperatorID,cvvdata,AvsAddress,AcqRefData,TransactionIDVCode,VarLenFIDValue,FirstName,LastName,IsCaptured,IsVoid,IsCloseBatch,host) ";

                    sql += "  values("
                    + "'" + SqlStr(InvNum) + "','"
                    + SqlStr(BogusAccountNum.Length > 4 ? BogusAccountNum.Substring(BogusAccountNum.Length - 4) : BogusAccountNum) + "', '"
                    + SqlStr(BogusAccountNum) + "','" + SqlStr(CardType) + "'," + ToDoubStr(ApprovedAmt) + ","
                    + tipStr + " ,"
                    + CNN.GetDateStr(curDT) + ",'" + SqlStr(Zip) + "',"
                    + "'" + SqlStr(ResponseAuthCode) + "','"
                    + CNN.TransType[TransType] + "','" + SqlStr(ResultCode) + "','" + SqlStr(ClerkID) + "','"
                    + SqlStr(CvResponse) + "','" + SqlStr(AvsResponse.Replace("'", " ")) + "','" + SqlStr(ResultTxt + " " + Message)
                    + "','" + SqlStr(RefNum) + "','" + SqlStr(ECRRefNum) + "','"
                     + SqlStr(FirstName.Replace("'", " ")) + "','" + SqlStr(LastName.Replace("'", " ")) + "',1,1,1,'"
                     + SqlStr(CNN.ECRSN) + "' )";
                    #endregion
                    updatesql = "update credittransinfomps set IsCaptured=1,IsVoid=1,IsCloseBatch =1 where InvoiceID = " + InvoiceID1  ;
                    break;

                // No insert here. Every row whose InvoiceID equals InvNum is marked as captured.
                case 5:
                    sql = "update credittransinfomps set IsCaptured =1 where InvoiceID = '" + SqlStr(InvNum) + "'" ;
                    break;
                case 10:
                    // Assigning TimStamp to itself keeps its stored value even if the column is
                    // set to update automatically when a row changes.
                    sql = "update credittransinfomps set   IsAdjusting=1,TimStamp=TimStamp where InvoiceID = '" + SqlStr(InvNum) + "'" ;
                    break;
                // These types only update the row for InvoiceID1. Type 18 below does the same
                // through the quoted InvNum.
                case 15:
                case 16:
                case 17:
                case 19:
                    updatesql = "update credittransinfomps set  IsVoid=1,IsCaptured=1,IsCloseBatch =1 where InvoiceID = " + InvoiceID1 ;
                    break;
                case 18:
                    sql = "update credittransinfomps set  IsVoid=1,IsCaptured=1,IsCloseBatch =1 where InvoiceID = '" + SqlStr(InvNum) + "'" ;
                    break;
            }

            // sql runs before updatesql, on the same connection. An empty statement is skipped.
            if (sql != "")
            {
                DBC1.UpdateDB(DBC1.Mysqlconn, sql, null);
                CNN.WriteLog("CreditSave Sql:" + sql.Replace("'", "|").Replace("'", "|"));
                
            }
            if (updatesql != "")
            {
                DBC1.UpdateDB(DBC1.Mysqlconn, updatesql, null);
                CNN.WriteLog("CreditSave Sql:" + updatesql.Replace("'", "|").Replace("'", "|"));
                
            }
            DBC1.Mysqlconn.Close();
            DBC1.Mysqlconn.Dispose();
            DBC1 = null;
        }


        /// <summary>
        /// Reads commsetting.ini from the working directory as KEY=VALUE lines. Keys are matched
        /// exactly and case-sensitively, with no trimming. Lines without '=' or with an empty value
        /// are skipped, and a repeated key keeps its last value. pg receives the settings only when
        /// the file exists.
        /// </summary>
        private void NFCcommsetting()
        {

            if (File.Exists("commsetting.ini") == false)
            {
                MessageBox.Show("Error:\r\nPLease Check commsetting.ini");
 

            }
            else
            {
                CommSetting commSetting = new CommSetting();

              
                    string strline;
                    FileStream FS1 = new FileStream("commsetting.ini", FileMode.OpenOrCreate);
                    StreamReader SR1 = new StreamReader(FS1);
                    int x;
                    string strName = "";
                    string strValue = "";
                    int strLen;
                  


                    strline = SR1.ReadLine();
                    while (strline != null)
                    {
                        x = strline.IndexOf("=");
                        if (x == -1)
                            strline = SR1.ReadLine();
                        else
                        {
                            strName = strline.Substring(0, x);
                            // strLen counts the '=' plus the value. Example: "PORT=10009" gives
                            // x=4 and strLen=6, so the value is the five characters after '='. A
                            // strLen of 1 means nothing follows '='.
                            strLen = strline.Length - x;
                            if (strLen == 1)
                                strline = SR1.ReadLine();
                            else
                            {
                                strValue = strline.Substring(x + 1, strLen - 1);
                                if (strName == "PORT")
                                {

                                    commSetting.DestPort = strValue.Trim();
                                }
                                if (strName == "IP")
                                {

                                    commSetting.DestIP = strValue.Trim();
                                    // The IP is also copied to CNN.ECRIP, which every error log
                                    // line includes.
                                    CNN.ECRIP = strValue.Trim();
                                }
                                if (strName == "SERIALPORT")
                                {
                                    commSetting.SerialPort = strValue.Trim();
                                }

                                if (strName == "TIMEOUT")
                                {
                                    commSetting.TimeOut = strValue.Trim();
                                    // Text that is not an integer throws here, before pg gets any
                                    // settings.
                                    if (strValue.Trim().Length > 0) OpTimeout = Convert.ToInt32(strValue.Trim());
                                    if (OpTimeout == -1) OpTimeout = 120000;
                                   

                                }
                                if (strName == "CommType")
                                {

                                    commSetting.CommType = strValue.Trim();
                                }
 

                                strline = SR1.ReadLine();
                            }
                        }
                    }
                    FS1.Close();
                    SR1.Close();
                    // Assigned only once the whole file has been read, so every key found is
                    // applied together.
                    pg.CommSetting = commSetting;
            }
        }
    }
}
