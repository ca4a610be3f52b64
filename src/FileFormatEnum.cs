/*
 * Names four file formats as enum values.
 */
namespace OSTContactConverter
{
    public enum FileFormatEnum
    {
        MSG,
        VCF,
        PST,
        EML
    }
}
