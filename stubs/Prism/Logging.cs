// Stand-in for Prism 4's Microsoft.Practices.Prism.Logging: the logger facade the client implements.
namespace Microsoft.Practices.Prism.Logging
{
    public enum Category
    {
        Debug,
        Exception,
        Info,
        Warn
    }

    public enum Priority
    {
        None,
        Medium,
        Low
    }

    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }
}
