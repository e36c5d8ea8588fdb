/*
 * Usage category keys as string constants; being const, their values are compiled into every
 * caller.
 */
namespace Braroren.Domovea.Business.History.Enums
{
  public class UsageType
  {
    public const string USAGE_TOTAL = "USAGE_TOTAL";
    public const string USAGE_ECS = "USAGE_ECS";
    public const string USAGE_HEATING = "USAGE_HEATING";
    public const string USAGE_COOLING = "USAGE_COOLING";
    public const string USAGE_PLUG = "USAGE_PLUG";
    public const string USAGE_OTHER = "USAGE_OTHER";
  }
}
