// Stand-in for the PAX POSLink card-terminal SDK (a device that is not here).
// It opens no connection: ProcessTrans answers the last request that was set, as a terminal would,
// keeping the payments it approved until the next batch.
using System;

namespace POSLink
{
    public enum ProcessTransResultCode { OK, ActionTimeout, ERROR }

    public class ProcessTransResult
    {
        public ProcessTransResultCode Code = ProcessTransResultCode.OK;
        public string Msg = "";
    }

    public class CommSetting
    {
        public string CommType = "";
        public string DestIP = "";
        public string DestPort = "";
        public string SerialPort = "";
        public string TimeOut = "";
    }

    public class PaymentRequest
    {
        public int TenderType;
        public int TransType;
        public string Amount = "", TipAmt = "", TaxAmt = "", OrigRefNum = "", InvNum = "", ClerkID = "", ECRRefNum = "",
            PONum = "", Street = "", Zip = "", ExtData = "", AuthCode = "";
    }

    public class PaymentResponse
    {
        public string ResultCode = "", ResultTxt = "", RefNum = "", AvsResponse = "", CvResponse = "", Timestamp = "",
            HostCode = "", RequestedAmount = "", ApprovedAmount = "", RemainingBalance = "", ExtraBalance = "",
            HostResponse = "", BogusAccountNum = "", CardType = "", Message = "", ExtData = "", AuthCode = "";
    }

    public class BatchRequest
    {
        public int EDCType;
        public int TransType;
        public string Timestamp = "";
    }

    public class BatchResponse
    {
        public string ResultCode = "", ResultTxt = "", CreditCount = "", CreditAmount = "", DebitCount = "", DebitAmount = "",
            Timestamp = "", TID = "", MID = "", HostTraceNum = "", BatchNum = "", AuthCode = "", HostCode = "",
            HostResponse = "", Message = "", ExtData = "";
    }

    public class ManageRequest
    {
        public int TransType;
        public int Upload;

        public int ParseTransType(string name)
        {
            return name == "INIT" ? 1 : 0;
        }
    }

    public class ManageResponse
    {
        public string ResultCode = "", ResultTxt = "", SN = "";
    }

    public class PosLink
    {
        public const string SerialNumber = "STANDIN0001";
        // payments approved since the last batch: count and cents, for credit (tender 1) and debit (tender 2)
        private static int creditCount, debitCount, batchNum;
        private static long creditCents, debitCents;

        public CommSetting CommSetting;
        public PaymentResponse PaymentResponse;
        public BatchResponse BatchResponse;
        public ManageResponse ManageResponse;
        private object request;

        public PaymentRequest PaymentRequest { get { return request as PaymentRequest; } set { request = value; } }
        public BatchRequest BatchRequest { get { return request as BatchRequest; } set { request = value; } }
        public ManageRequest ManageRequest { get { return request as ManageRequest; } set { request = value; } }

        public int GetReportedStatus()
        {
            return CommSetting == null ? -1 : 0;
        }

        public ProcessTransResult ProcessTrans()
        {
            ProcessTransResult result = new ProcessTransResult();
            if (CommSetting == null || request == null)
            {
                result.Code = ProcessTransResultCode.ERROR;
                result.Msg = CommSetting == null ? "No comm setting" : "No request";
                return result;
            }
            result.Msg = "OK";
            string now = DateTime.Now.ToString("yyyyMMddHHmmss");
            if (request is PaymentRequest)
            {
                PaymentRequest pay = (PaymentRequest)request;
                long cents = (long)Math.Round(double.Parse(pay.Amount.Length == 0 ? "0" : pay.Amount));
                if (pay.TenderType == 2) { debitCount++; debitCents += cents; }
                else { creditCount++; creditCents += cents; }
                // Every payment gets a fixed approval for the full requested amount, unlike the
                // POSLink SDK, which returns the terminal's and host's answer and can decline.
                PaymentResponse = new PaymentResponse
                {
                    ResultCode = "000000", ResultTxt = "OK", RequestedAmount = pay.Amount, ApprovedAmount = pay.Amount,
                    Timestamp = now, RefNum = (creditCount + debitCount).ToString(), AuthCode = "OK" + now.Substring(8),
                    CardType = "1", Message = "APPROVED"
                };
            }
            else if (request is BatchRequest)
            {
                batchNum++;
                BatchResponse = new BatchResponse
                {
                    ResultCode = "000000", ResultTxt = "OK", CreditCount = creditCount.ToString(), CreditAmount = creditCents.ToString(),
                    DebitCount = debitCount.ToString(), DebitAmount = debitCents.ToString(), Timestamp = now, BatchNum = batchNum.ToString()
                };
                creditCount = debitCount = 0;
                creditCents = debitCents = 0;
            }
            else
            {
                ManageResponse = new ManageResponse { ResultCode = "000000", ResultTxt = "OK", SN = SerialNumber };
            }
            return result;
        }
    }
}
