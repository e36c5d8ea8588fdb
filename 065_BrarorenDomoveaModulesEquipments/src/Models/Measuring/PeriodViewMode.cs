/*
 * Six period modes, valued in declaration order from Today as zero to Last7Days as five.
 */
namespace Braroren.Domovea.Modules.Equipments.Models.Measuring
{
    public enum PeriodViewMode
    {
        Today = 0,
        Day,
        Week,
        Month,
        Year,
        Last7Days
    }
}
