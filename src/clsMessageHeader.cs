/*
 * Holds one message's header values; Date is kept as text rather than as a DateTime.
 */
namespace OSTContactConverter
{
    public class clsMessageHeader
    {
        public int no { get; set; }
        public bool Att { get; set; }
        public string Date { get; set; }
        public string From { get; set; }
        public string szTYPE { get; set; }
        public string Subject { get; set; }
    }
}
