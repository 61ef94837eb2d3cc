/*
 * Declares one member, Load, which takes the number of available upgrades.
 */
namespace AppLibrary
{
    public interface IAppObject
    {
        void Load(int numberOfAvailableUpgrades);
    }
}
