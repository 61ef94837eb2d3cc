/*
 * Plain pair of identifier and display text, listed under application entries.
 */
namespace AppLibrary
{
    public class AppExpanderItem
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
    }
}
