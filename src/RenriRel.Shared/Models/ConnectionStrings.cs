/*
 * Holds a single connection string, which stays null until it is set.
 */
namespace RenriRel.Shared.Models
{
    public class ConnectionStrings
    {
        public string RenriRelDatabaseContext { get; set; }
    }
}
