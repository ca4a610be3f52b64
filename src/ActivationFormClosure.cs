using System.Windows.Forms;

namespace OSTContactConverter
{
    public class ActivationFormClosure
    {
        public ActivationForm actFrm;

        /// <summary>
        /// Runs when the activation form closes and drops this holder's reference to it.
        /// </summary>
        public void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            actFrm = null;
        }
    }
}
