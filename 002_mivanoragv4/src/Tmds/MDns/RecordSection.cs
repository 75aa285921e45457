/*
 * Names the three record sections of a DNS message, numbered from zero.
 */
namespace Tmds.MDns
{
    internal enum RecordSection : int
    {
        Answer = 0,
        Authority = 1,
        Additional = 2,
    }
}
