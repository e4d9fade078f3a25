/*
 * Settings root whose ConnectionStrings property holds a nested object of connection string
 * values.
 */
namespace RenriRel.Shared.Models
{
    public class AppSettings
    {
        public ConnectionStrings ConnectionStrings { get; set; }
    }
}
