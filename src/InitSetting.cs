/*
 * Settings class with no members.
 */
namespace OSTContactConverter
{
    public class InitSetting
    {
    }
}
