/*
 * Licence record of public string fields, each null until set.
 */
namespace OSTContactConverter
{
    public class Lisense
    {
        public string Product;
        public string Plan;
        public string email_id;
        public string machine_id;
        public string serial_no;
        public string start_date;
        public string expire_date;
        public string STATUS;
        public string signature;
    }
}
