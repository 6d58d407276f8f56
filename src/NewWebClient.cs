/*
 * Extends WebClient so each request gets a timeout in milliseconds, 30000 by default:
 * GetWebRequest, which WebClient calls per request, copies the stored value onto the request.
 */
using System;
using System.Net;

namespace POSConfig
{
    public class NewWebClient : WebClient
    {
        private int _timeout;

        //定義屬性
        public int Timeout
        {
            get { return this._timeout; }
            set { this._timeout = value; }
        }

        //定義構造函數，30秒的timeout
        public NewWebClient()
        {
            this._timeout = 30000;
        }

        public NewWebClient(int timeout)
        {
            this._timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest objWebRequest = base.GetWebRequest(address);
            objWebRequest.Timeout = this._timeout;

            return objWebRequest;
        }
    }
}
