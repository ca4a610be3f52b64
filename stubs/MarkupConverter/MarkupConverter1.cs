// Stand-in for the MarkupConverter sample (RTF to HTML), which is not available here:
// hands the conversion on to the RtfPipe package.
namespace MarkupConverter
{
    public class MarkupConverter1
    {
        public string ConvertRtfToHtml(string rtf)
        {
            return RtfPipe.Rtf.ToHtml(rtf);
        }
    }
}
