using System.Windows.Forms;

namespace OSTContactConverter
{
    public class u
    {
        public ActivationForm actFrm;

        public void cg(object sender, FormClosedEventArgs e)
        {
            actFrm = null;
        }
    }
}
