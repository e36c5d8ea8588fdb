/*
 * Observable model objects for time programming (programs, steps, step actions, day and hour
 * items, date-range exceptions, week models), a UPnP server descriptor, and the enums these areas
 * use. Every settable property follows the same pattern: if the new value equals the stored one,
 * the setter returns and raises nothing; otherwise it stores the value and raises PropertyChanged.
 * Setting HouseStatusProgramState on a TimeProgramItem cascades to each StepItem, which in turn
 * pushes it to each StepActionItem. ProgramExceptionItem turns an unordered list of dates into a
 * begin/end range, tests overlap with other ranges, and expands the range into a per-date map.
 */
using System;
using System.Collections.Generic;
using Braroren.Domovea.Business.TimeProgrammation.Enums;
using Microsoft.Practices.Prism.ViewModel;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.Calendar;
using System.Linq;
using System.Windows.Media;
namespace Braroren.Domovea.Business.TimeProgrammation.Model{
/// <summary>
/// Shared base for the time-programming items: supplies the Id and the change-notification plumbing
/// inherited from NotificationObject.
/// </summary>
public abstract class TimeProgrammationItemBase: NotificationObject{
private int m_Id;
protected TimeProgrammationItemBase():base(){
}
protected TimeProgrammationItemBase(int id):base(){
Id=id;
}
public int Id{
get{
return m_Id;
}
set{
// The equality guard keeps re-assigning the same Id from raising a redundant PropertyChanged.
if(m_Id==value)
{return ;
}
m_Id=value;
RaisePropertyChanged<int>(()=>Id);
}
}
}
public class TimeProgramItemLight: TimeProgrammationItemBase{
private string m_Name;
private string m_Description;
private List<int> m_StepIds;
public string Name{
get{
return m_Name;
}
set{
if(m_Name==value)
{return ;
}
m_Name=value;
RaisePropertyChanged<string>(()=>Name);
}
}
public string Description{
get{
return m_Description;
}
set{
if(m_Description==value)
{return ;
}
m_Description=value;
RaisePropertyChanged<string>(()=>Description);
}
}
public List<int> StepIds{
get{
return m_StepIds;
}
set{
// For list properties == compares references, so assigning a different list raises PropertyChanged
// even with identical contents, while adding to or removing from the current list raises nothing.
if(m_StepIds==value)
{return ;
}
m_StepIds=value;
RaisePropertyChanged<List<int>>(()=>StepIds);
}
}
public override string ToString(){
return Name;
}
}
/// <summary>
/// Holds two lists that are set independently; assigning one never updates the other.
/// </summary>
public class HouseStatusProgramsItem: TimeProgrammationItemBase{
private List<ProgramIdsByStateItem> m_ProgramIdsByState;
private List<ProgramsByStateItem> m_ProgramsByState;
public List<ProgramIdsByStateItem> ProgramsIdsByState{
get{
return m_ProgramIdsByState;
}
set{
if(m_ProgramIdsByState==value)
{return ;
}
m_ProgramIdsByState=value;
RaisePropertyChanged<List<ProgramIdsByStateItem>>(()=>ProgramsIdsByState);
}
}
public List<ProgramsByStateItem> ProgramsByState{
get{
return m_ProgramsByState;
}
set{
if(m_ProgramsByState==value)
{return ;
}
m_ProgramsByState=value;
RaisePropertyChanged<List<ProgramsByStateItem>>(()=>ProgramsByState);
}
}
}
/// <summary>
/// Sorting a list of these (List.Sort uses IComparable) orders them by the combined day and time
/// computed in DateOfExecution.
/// </summary>
public class StepPrograms: TimeProgrammationItemBase, IComparable<StepPrograms>{
private DateTime m_DayOfExecution;
private TimeSpan m_Time;
private List<TimeProgramItem> m_Programs;
public DateTime DayOfExecution{
get{
return m_DayOfExecution;
}
set{
if(m_DayOfExecution==value)
{return ;
}
m_DayOfExecution=value;
RaisePropertyChanged<DateTime>(()=>DayOfExecution);
}
}
/// <summary>
/// Drops any time-of-day from DayOfExecution and adds Time, e.g. a DayOfExecution at 14:30 with
/// Time 08:00 yields that same day at 08:00.
/// </summary>
private DateTime DateOfExecution
{
get
{
return DayOfExecution.Date+Time;
}
}
public TimeSpan Time{
get{
return m_Time;
}
set{
if(m_Time==value)
{return ;
}
m_Time=value;
RaisePropertyChanged<TimeSpan>(()=>Time);
}
}
public List<TimeProgramItem> Programs{
get{
return m_Programs;
}
set{
if(m_Programs==value)
{return ;
}
m_Programs=value;
RaisePropertyChanged<List<TimeProgramItem>>(()=>Programs);
}
}
public bool IsConditionnedByHouseStatus{
get{
// True as soon as any program is Disabled; an empty list gives false, and a null Programs list
// makes Any throw ArgumentNullException.
return Programs.Any(s=>s.HouseStatusProgramState==ProgramState.Disabled);
}
}
/// <summary>
/// Precondition: item is not null, since its DateOfExecution is read directly; equal date-times
/// compare as 0.
/// </summary>
public int CompareTo(StepPrograms item)
{
return DateOfExecution.CompareTo(item.DateOfExecution);
}
}
public class DayProgrammationItem: TimeProgrammationItemBase{
private DerogationState m_State;
private List<HourProgrammationItem> m_Hours;
public DerogationState State{
get{
return m_State;
}
set{
if(m_State==value)
{return ;
}
m_State=value;
RaisePropertyChanged<DerogationState>(()=>State);
}
}
public List<HourProgrammationItem> Hours{
get{
return m_Hours;
}
set{
if(m_Hours==value)
{return ;
}
m_Hours=value;
RaisePropertyChanged<List<HourProgrammationItem>>(()=>Hours);
}
}
}
public class HourProgrammationItem: TimeProgrammationItemBase{
private TimeSpan m_Time;
private TimeSpan m_OriginalTimeOffset;
private StepType m_Type;
private DerogationState m_State;
private List<StepItem> m_Steps;
public TimeSpan Time{
get{
return m_Time;
}
set{
if(m_Time==value)
{return ;
}
m_Time=value;
RaisePropertyChanged<TimeSpan>(()=>Time);
}
}
public TimeSpan OriginalTimeOffset{
get{
return m_OriginalTimeOffset;
}
set{
if(m_OriginalTimeOffset==value)
{return ;
}
m_OriginalTimeOffset=value;
RaisePropertyChanged<TimeSpan>(()=>OriginalTimeOffset);
}
}
public StepType Type{
get{
return m_Type;
}
set{
if(m_Type==value)
{return ;
}
m_Type=value;
RaisePropertyChanged<StepType>(()=>Type);
}
}
public DerogationState State{
get{
return m_State;
}
set{
if(m_State==value)
{return ;
}
m_State=value;
RaisePropertyChanged<DerogationState>(()=>State);
}
}
public List<StepItem> Steps{
get{
return m_Steps;
}
set{
if(m_Steps==value)
{return ;
}
m_Steps=value;
RaisePropertyChanged<List<StepItem>>(()=>Steps);
}
}
}
/// <summary>
/// A date range (BeginDate to EndDate) attached to a Type and Target, built by Create and queried
/// by IsInInterval, IsInDay and GetExceptionPeriod.
/// </summary>
public class ProgramExceptionItem: TimeProgrammationItemBase{
private TargetType m_Type;
private int m_Target;
private DateTime m_BeginDate;
private DateTime m_EndDate;
public TargetType Type{
get{
return m_Type;
}
set{
if(m_Type==value)
{return ;
}
m_Type=value;
RaisePropertyChanged<TargetType>(()=>Type);
}
}
public int Target{
get{
return m_Target;
}
set{
if(m_Target==value)
{return ;
}
m_Target=value;
RaisePropertyChanged<int>(()=>Target);
}
}
public DateTime BeginDate{
get{
return m_BeginDate;
}
set{
if(m_BeginDate==value)
{return ;
}
m_BeginDate=value;
RaisePropertyChanged<DateTime>(()=>BeginDate);
}
}
public DateTime EndDate{
get{
return m_EndDate;
}
set{
if(m_EndDate==value)
{return ;
}
m_EndDate=value;
RaisePropertyChanged<DateTime>(()=>EndDate);
}
}
/// <summary>
/// Builds an exception whose range spans the earliest and latest dates in period; order and
/// duplicates in the input do not matter, e.g. dates {D3, D1, D3, D2} give BeginDate D1 and EndDate
/// D3, and a single date gives BeginDate == EndDate. Time components are kept as given.
/// </summary>
public static ProgramExceptionItem Create(TargetType type, int target, List<DateTime> period)
{
ThrowHelper.TryIfNullThrowArgumentNullException(period, "period");
// The empty check comes before ordering, so FirstOrDefault and LastOrDefault below never return
// the default DateTime.
if(period.Count==0)
{ThrowHelper.ThrowArgumentException("period", "empty period");
}
var orderedPeriod=period.OrderBy(date=>date);
var beginDate=orderedPeriod.FirstOrDefault();
var endDate=orderedPeriod.LastOrDefault();
return new ProgramExceptionItem(){BeginDate=beginDate, EndDate=endDate, Type=type, Target=target};
}
/// <summary>
/// Overlap test between the stored range and [beginDate, endDate], with both arguments cut to
/// midnight; e.g. an exception on days 3 to 5 overlaps a query for days 5 to 7 (3 &lt;= 7 and 5
/// &gt;= 5) but not one for days 6 to 7 (5 &gt;= 6 fails). Throws ArgumentException when beginDate
/// is after endDate.
/// </summary>
public bool IsInInterval(DateTime beginDate, DateTime endDate)
{
if(beginDate>endDate)
{ThrowHelper.ThrowArgumentException("begin", "begin greater than endDate");
}
return BeginDate<=endDate.Date&&EndDate>=beginDate.Date;
}
/// <summary>
/// Same overlap test with a one-day interval; begin equals end, so the ordering check in
/// IsInInterval cannot fire.
/// </summary>
public bool IsInDay(DateTime day)
{
return IsInInterval(day.Date, day.Date);
}
/// <summary>
/// Maps each date that CalendarHelper.Interval returns for the range to Target; ToDictionary throws
/// ArgumentException if the same date appears twice.
/// </summary>
public Dictionary<DateTime, int> GetExceptionPeriod()
{
var listDate=CalendarHelper.Interval(BeginDate, EndDate);
return listDate.ToDictionary(date=>date, date=>Target); 
}
}
public class StepActionItem: TimeProgrammationItemBase{
private StepActionType m_Type;
private bool m_IsDerogate;
private string m_Target;
private string m_ActionName;
private string m_Parameters;
private int m_StepId;
private ProgramState m_HouseStatusProgramState;
public StepActionItem()
: base()
{
}
/// <summary>
/// Copies Id, Type, Target, ActionName, Parameters and StepId; IsDerogate and
/// HouseStatusProgramState keep their defaults in the new instance.
/// </summary>
public StepActionItem(StepActionItem stepAction)
: base(stepAction.Id)
{
Type=stepAction.Type;
Target=stepAction.Target;
ActionName=stepAction.ActionName;
Parameters=stepAction.Parameters;
StepId=stepAction.StepId;
}
public StepActionType Type{
get{
return m_Type;
}
set{
if(m_Type==value)
{return ;
}
m_Type=value;
RaisePropertyChanged<StepActionType>(()=>Type);
}
}
public bool IsDerogate{
get{
return m_IsDerogate;
}
set{
if(m_IsDerogate==value)
{return ;
}
m_IsDerogate=value;
RaisePropertyChanged<bool>(()=>IsDerogate);
}
}
public ProgramState HouseStatusProgramState{
get{
return m_HouseStatusProgramState;
}
set{
if(m_HouseStatusProgramState==value)
{return ;
}
m_HouseStatusProgramState=value;
RaisePropertyChanged<ProgramState>(()=>HouseStatusProgramState);
}
}
public string Target{
get{
return m_Target;
}
set{
if(m_Target==value)
{return ;
}
m_Target=value;
RaisePropertyChanged<string>(()=>Target);
}
}
public string ActionName{
get{
return m_ActionName;
}
set{
if(m_ActionName==value)
{return ;
}
m_ActionName=value;
RaisePropertyChanged<string>(()=>ActionName);
}
}
public string Parameters{
get{
return m_Parameters;
}
set{
if(m_Parameters==value)
{return ;
}
m_Parameters=value;
RaisePropertyChanged<string>(()=>Parameters);
}
}
public int StepId{
get{
return m_StepId;
}
set{
if(m_StepId==value)
{return ;
}
m_StepId=value;
RaisePropertyChanged<int>(()=>StepId);
}
}
}
/// <summary>
/// A timed step holding a list of StepActionItem; its HouseStatusProgramState setter also writes
/// the state into each action.
/// </summary>
public class StepItem: TimeProgrammationItemBase{
private TimeSpan m_Time;
private StepType m_Type;
private bool m_IsDerogate;
private List<StepActionItem> m_Actions;
/// <summary>
/// Backing field for HouseStatusProgramState despite its name.
/// </summary>
private ProgramState m_IsConditionnedByHouseStatus;
public StepItem()
{
}
/// <summary>
/// Copies Id, Type and Time, and builds a new Actions list with a new StepActionItem per action, so
/// editing the copy's actions leaves the source's untouched. IsDerogate and HouseStatusProgramState
/// are not copied, and step.Actions must not be null.
/// </summary>
public StepItem(StepItem step)
: base(step.Id)
{
Type=step.Type;
Time=step.Time;
Actions=step.Actions.ConvertAll(action=>new StepActionItem(action));
}
public TimeSpan Time{
get{
return m_Time;
}
set{
if(m_Time==value)
{return ;
}
m_Time=value;
RaisePropertyChanged<TimeSpan>(()=>Time);
}
}
public StepType Type{
get{
return m_Type;
}
set{
if(m_Type==value)
{return ;
}
m_Type=value;
RaisePropertyChanged<StepType>(()=>Type);
}
}
public bool IsDerogate{
get{
return m_IsDerogate;
}
set{
if(m_IsDerogate==value)
{return ;
}
m_IsDerogate=value;
RaisePropertyChanged<bool>(()=>IsDerogate);
}
}
public List<StepActionItem> Actions{
get{
return m_Actions;
}
set{
if(m_Actions==value)
{return ;
}
m_Actions=value;
RaisePropertyChanged<List<StepActionItem>>(()=>Actions);
}
}
public ProgramState HouseStatusProgramState{
get{
return m_IsConditionnedByHouseStatus;
}
set{
if(m_IsConditionnedByHouseStatus==value)
{return ;
}
m_IsConditionnedByHouseStatus=value;
RaisePropertyChanged<ProgramState>(()=>HouseStatusProgramState);
// Runs only when the value actually changed, after this item's own notification; requires Actions
// to be non-null.
Actions.ForEach(s=>s.HouseStatusProgramState=value);
}
}
}
/// <summary>
/// A named program made of StepItem objects; StepIds is a separate list that nothing here keeps in
/// step with Steps.
/// </summary>
public class TimeProgramItem: TimeProgrammationItemBase{
private string m_Name;
private string m_Description;
private List<StepItem> m_Steps;
private List<int> m_StepIds;
private ProgramState m_IsConditionnedByHouseStatus;
public string Name{
get{
return m_Name;
}
set{
if(m_Name==value)
{return ;
}
m_Name=value;
RaisePropertyChanged<string>(()=>Name);
}
}
public string Description{
get{
return m_Description;
}
set{
if(m_Description==value)
{return ;
}
m_Description=value;
RaisePropertyChanged<string>(()=>Description);
}
}
public List<StepItem> Steps{
get{
return m_Steps;
}
set{
if(m_Steps==value)
{return ;
}
m_Steps=value;
RaisePropertyChanged<List<StepItem>>(()=>Steps);
}
}
public List<int> StepIds{
get{
return m_StepIds;
}
set{
if(m_StepIds==value)
{return ;
}
m_StepIds=value;
RaisePropertyChanged<List<int>>(()=>StepIds);
}
}
public ProgramState HouseStatusProgramState{
get{
return m_IsConditionnedByHouseStatus;
}
set{
if(m_IsConditionnedByHouseStatus==value)
{return ;
}
m_IsConditionnedByHouseStatus=value;
RaisePropertyChanged<ProgramState>(()=>HouseStatusProgramState);
// Each StepItem setter forwards the value to its own actions, so one assignment here reaches every
// action of every step; requires Steps and each step's Actions to be non-null.
Steps.ForEach(s=>s.HouseStatusProgramState=value);
}
}
public override string ToString(){
return Name;
}
}
public class WeekModelItem: TimeProgrammationItemBase{
private string m_Name;
private Color m_Color;
private bool m_IsDefault;
private Dictionary<DayOfWeek, List<int>> m_Planning;
public string Name{
get{
return m_Name;
}
set{
if(m_Name==value)
{return ;
}
m_Name=value;
RaisePropertyChanged<string>(()=>Name);
}
}
public Color Color{
get{
return m_Color;
}
set{
if(m_Color==value)
{return ;
}
m_Color=value;
RaisePropertyChanged<Color>(()=>Color);
}
}
public bool IsDefault{
get{
return m_IsDefault;
}
set{
if(m_IsDefault==value)
{return ;
}
m_IsDefault=value;
RaisePropertyChanged<bool>(()=>IsDefault);
}
}
/// <summary>
/// Reference-compared like the list properties, so editing the dictionary in place raises no
/// notification.
/// </summary>
public Dictionary<DayOfWeek, List<int>> Planning{
get{
return m_Planning;
}
set{
if(m_Planning==value)
{return ;
}
m_Planning=value;
RaisePropertyChanged<Dictionary<DayOfWeek, List<int>>>(()=>Planning);
}
}
}
}
namespace Braroren.Domovea.Business.UPnP{
public class GenericServer:NotificationObject, IComparable
{
private UPnPType _serverType;
private string _hostName=string.Empty;
private string _friendlyName=string.Empty;
private string _simplifiedName=string.Empty;
private string _uId=string.Empty;
public GenericServer(string hostName, string friendlyName, string simplfiedName, string uid)
{
_hostName=hostName;
_friendlyName=friendlyName;
_simplifiedName=simplfiedName;
_uId=uid;
}
public string SimplifiedName
{
get
{
return _simplifiedName;
}
set
{
if(_simplifiedName==value)
{return ;
}
_simplifiedName=value;
RaisePropertyChanged<string>(()=>SimplifiedName);
}
}
public string HostName
{
get
{
return _hostName;
}
set
{
if(_hostName==value)
{return ;
}
_hostName=value;
RaisePropertyChanged<string>(()=>HostName);
}
}
public string FriendlyName
{
get
{
return _friendlyName;
}
set
{
if(_friendlyName==value)
{return ;
}
_friendlyName=value;
RaisePropertyChanged<string>(()=>FriendlyName);
}
}
public string Id
{
get
{
return _uId;
}
set
{
if(_uId==value)
{return ;
}
_uId=value;
RaisePropertyChanged<string>(()=>Id);
}
}
public UPnPType ServerType
{
get
{
return _serverType;
}
set
{
if(_serverType==value)
{return ;
}
_serverType=value;
RaisePropertyChanged<UPnPType>(()=>ServerType);
}
}
/// <summary>
/// Orders servers by SimplifiedName using ordinal (case-sensitive, char-code) comparison, so "C"
/// sorts before "b"; a null name sorts before any non-null one. A null obj or any other type throws
/// ArgumentException.
/// </summary>
public int CompareTo(object obj)
{
if(obj is GenericServer)
{
var otherServer=obj as GenericServer;
return string.CompareOrdinal(this.SimplifiedName, otherServer.SimplifiedName);
}
throw new ArgumentException("object is not a GenericServer");
}
}
/// <summary>
/// Holds only string constants; instances carry no state.
/// </summary>
public class UPnPType
{
public const string Camera="urn:schemas-upnp-org:device:Basic:1";
public const string DomoveaServer="urn:schemas-domovea-com:device:DomoveaServer:1";
public const string EasyToolServer="urn:schemas-braroren-com:device:txa100:1";
public const string MediaServer="urn:schemas-upnp-org:device:MediaServer:1";
public const string MediaRenderer="urn:schemas-upnp-org:device:MediaRenderer:1";
public const string RootDevice="upnp:rootdevice";
}
}
namespace Braroren.Domovea.Business.Caching.Enums{
/// <summary>
/// Both (3) equals ReadOnly | WriteOnly numerically; Full gets the next implicit value, 4.
/// </summary>
public enum CachingPermission
{
None=0,
ReadOnly=1,
WriteOnly=2,
Both=3,
Full
}
/// <summary>
/// Members after Enabled = 2 are numbered implicitly from 3 (Local) to 9 (PartialData).
/// </summary>
public enum HistoryCacheMode{
 Disabled=0,
 ReadOnly=1,
 Enabled=2,
 Local,
 Read,
 Default,
 Off,
 Active,
 Temporary,
 PartialData
}
}
namespace Braroren.Domovea.Business.Connexion{
/// <summary>
/// The second group are aliases sharing values with the first, e.g. SettingsLoaded == Settings ==
/// 1, so turning value 1 back into a name may yield either one.
/// </summary>
public enum ServerConnexionStep
{
Start=0,
Settings=1,
CheckUpdate=2,
CacheInitialization=3,
HouseConfiguration=4,
CurrentProfile=5,
Sequences=6,
Favorites=7,
Complete=8,
SettingsLoaded=Settings,
CheckingForUpdate=CheckUpdate,
DeviceLoaded=HouseConfiguration,
ProfilesLoaded=CurrentProfile,
SequencesLoaded=Sequences,
FavoritesLoaded=Favorites,
LoadingComplete=Complete
}
}
namespace Braroren.Domovea.Business.DialogService{
public enum CustomDialogButton
{
Ok=1,
OkCancel=2,
YesNo=3,
YesNoCancel=4
}
public enum CustomDialogIcon
{
None=0, 
Information=1, 
Question=2,
Exclamation=3, 
Stop=4, 
Warning=5  
}
/// <summary>
/// OK and OkYes take implicit values 6 and 7, so OK is a different value from Ok (2).
/// </summary>
public enum CustomDialogResult
{
None=0,
Close=1,
Ok=2,
Cancel=3,
Yes=4,
No=5,
OK,
OkYes
}
public enum DialogType
{
RightPanel, 
Centered, 
 Bottom, 
 Fullscreen, 
Overlay,
OkCancel,
Information,
Warning,
Custom,
Normal,
 AlertOk,
 Bar,
 BarViewWithoutTitle,
 CloseOnly,
 CustomContent,
 Default,
 Display,
 Floating,
 Info,
 InformationMessage,
 Modal,
 Neutral,
 None,
 Ok,
 Setter,
 SettingsPanel,
 WPFControl,
 WithoutButton,
 Confirm,
 Notification,
 UserControlView,
 AcceptCancel,
 DisplayOnly,
 Other,
 PopUp,
 StandardCustomDialog,
 ConfirmCancel,
 MessageBox,
 Generic
}
}
namespace Braroren.Domovea.Business.History.Enums{
/// <summary>
/// Members after Last30Days = 6 are numbered from 7 onward; Last30days (12) differs from Last30Days
/// (6) despite the similar name.
/// </summary>
public enum HistoryPeriod
{
Hour=0,
Day=1,
Week=2,
Month=3,
Year=4,
Last7Days=5,
Last30Days=6,
WeekLast7d,
Custom,
XLastDays,
CalendarWeek,
Last30days,
Last60days,
LastYear,
LastMonth,
LastThreeMonth,
LastTwoMonth,
LastDay,
Quarter,
Semester,
Sliding,
        Daily,
        From10To9,
        From11To10,
        Monthly,
        OneDayEach30Day,
        Previous30Days,
        Previous30DaysReference31DaysRef,
        Previous7Days,
        Yearly
}
/// <summary>
/// Members after Unknown = 8 continue implicitly from 9 (Electricity).
/// </summary>
public enum MeasureType
{
Energy=0,
Temperature=1,
Humidity=2,
Luminosity=3,
CO2=4,
WindSpeed=5,
Water=6,
Gas=7,
Unknown=8,
Electricity,
ItemizedConsumption,
ExternalTemperatureExtrema,
ExternalHumidityExtrema,
PowerExtrema,
InternalTemperatureExtrema,
PoolExtremeMinimalTemperature,
PoolExtremeMaximalTemperature,
MinimalTemperature,
MaximalTemperature,
Consumption,
Production,
Extrema1,
Extrema2,
Extrema3,
Extrema4,
Textual,
Numerical,
Alarm,
Media,
Thermostat,
KeyValue,
AlarmExt,
        ElectricEnergy,
        Electrical,
        ElectricalUsage,
        GAS_METER,
        GasUsage,
        Gaz_Index,
        Light,
        Lux,
        POWER_METER,
        Power,
        Rain,
        Speed,
        Temp,
        WATER_METER,
        WaterCost,
        WaterUsage,
        WaterVolume,
        WeatherCondition,
        Wind,
        BathWaterTemperature,
        Brightness,
        CombustionGas,
        Gaz,
        None,
        SwimmingPoolWaterTemperature,
        VariationTemperature,
        Voltage,
        WaterTemperature,
        Gaz_Consomme,
        Eau_Consommee
}
public enum PeriodViewMode
{
Today=0, 
Day=1,
 Week=2, 
Month=3, 
Year=4, 
Last7Days=5,
Last30Days=6,
 AllDays,
 DayRolling,
 DayVsLastWeek,
 DayVsYesterday,
 Expert,
 Filtered,
 FilteredDay,
 From10To9,
 From11To10,
 LastMonth,
 MinutesRange,
 Month30,
 MonthBefore,
 ThirtyDays,
 ThreeDays,
 WeekRolling,
 WeekVsLastWeek,
 Backwards,
 CurentMonth,
 CurrentDay,
 CurrentWeek,
 CurrentYear,
 DayLive,
 Hour,
 LastDay,
 LastWeek,
 None,
 TodayVsYesterday
}
}
namespace Braroren.Domovea.Business.History.Utils{
/// <summary>
/// Arithmetic, cost and string conversion over a value type T; the struct constraint excludes
/// reference types as T.
/// </summary>
public interface IHistoryCalculator<T> where T: struct{
T DefaultValue{
get ;
}
T GetValue(IEnumerable<T> datas);
T GetAverage(T min, T max);
T Add(T first, T second);
double GetCost(double tariffCost, T data);
string Serialize(T value);
T Deserialize(string data);
}
}
namespace Braroren.Domovea.Business.HouseConfig.Enums{
/// <summary>
/// SkippedAndChanged (3) equals Skipped | Changed numerically; Normal gets the implicit value 5.
/// </summary>
public enum AutomationInstanceState
{
None=0,
Skipped=1,
Changed=2,
SkippedAndChanged=3,
All=4,
        Normal
}
/// <summary>
/// Light through Archive are powers of two, while All is 0 and None is 1. Power is an alias of
/// EnergyManagement (128), so the implicit members after it continue from 129 (ActionButton) up to
/// 153 (Structure); these are not single bits, e.g. 129 has the bits of EnergyManagement and None.
/// </summary>
public enum DeviceCategory
{
All=0, 
None=1,
Light=2,
Output=4,
Command=8,
Shutter=16,
Hvac=32,
Scene=64, 
EnergyManagement=128,
Sensor=256,
Security=512,
Other=1024,
Sequence=2048,
Camera=4096,
Archive=8192,
Power=EnergyManagement,
        ActionButton,
        Alert,
        AlertButton,
        Automatism,
        Button,
        Consumption,
        Cover,
        Energy,
        EnergyMeter,
        EnergySynthesis,
        Heater,
        KnxScene,
        Lighting,
        MonitoringDevice,
        MultimediaRemoteControl,
        Openers,
        Production,
        Socket,
        Thermostat,
        Unknown,
        Electricity,
        Header,
        MyCommand,
        Patio,
        Structure
}
public enum NodeType
{
Tariff=0, 
Profile=1,
ServerSettings=2,
Group=3,
HouseStatus=4,
Sequence=5,
Camera=6,
Device=7,
TimeProgram=8
}
/// <summary>
/// Members after Gas = 9 are numbered implicitly from 10 (Base) to 15 (Sale).
/// </summary>
public enum SubscriptionType
{
None=0,
ElectricalConsomation=1,
ElectricalProduction=2,
Temperature=3,
Humidity=4,
Luminosity=5,
CO2=6,
WindSpeed=7,
Water=8,
Gas=9,
Base,
ElectricMeter,
Waterheater,
RenewableEnergy,
        Purchase,
        Sale
}
}
