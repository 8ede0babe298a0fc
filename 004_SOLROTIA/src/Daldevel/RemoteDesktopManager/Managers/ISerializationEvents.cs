/*
 * Declares two hooks for an implementer: one runs after deserialization and one before
 * serialization.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    public interface ISerializationEvents
    {
        void AfterDeserialization();

        void BeforeSerialization();
    }
}
