/*
 * Shows toasts at three lengths; per the tests, MicroAlert uses the short duration too.
 */
namespace Actores.DependencyServices
{
    public interface IMessage
    {
        void LongAlert(string message);
        void ShortAlert(string message);
        void MicroAlert(string message);
    }
}
