/*
 * Carries a payment order reply: an outer code and message around the created order's data. That
 * data holds the app and partner ids, prepay id, timestamp, nonce, sign type, signature, package
 * and trade number, each as a string.
 */
namespace SleepInterventionSystem.Models
{
    public class HCPayOrderResp
    {
        public int code { get; set; }
        public string message { get; set; }

        public HCPayOrderRespData data { get; set; }
    }

    public class HCPayOrderRespData
    {
        public string partnerid { get; set; }

        public string appId { get; set; }

        public string timeStamp { get; set; }

        public string signType { get; set; }

        /// <summary>
        /// 包文信息
        /// </summary>
        public string package { get; set; }

        public string nonceStr { get; set; }

        public string paySign { get; set; }

        public string prepayid { get; set; }

        public string out_trade_no { get; set; }
    }
}
