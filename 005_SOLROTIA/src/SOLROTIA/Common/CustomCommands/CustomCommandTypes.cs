/*
 * Assigns codes 131 to 133 to the Pause, Resume and SetInRestore commands.
 */
namespace SOLROTIA.Common.CustomCommands
{
    public enum CustomCommandTypes
    {
        Pause = 131,
        Resume = 132,
        SetInRestore = 133
    }
}
