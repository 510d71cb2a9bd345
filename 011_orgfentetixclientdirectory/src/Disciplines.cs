/*
 * Discipline categories numbered from zero in declaration order: CivilDefense is 0, Transport is
 * 4.
 */
namespace org.fentetix.client.directory
{
    internal enum Disciplines
    {
        CivilDefense = 0,
        EMS,
        Fire,
        Police,
        Transport
    }
}
