/*
 * Result of the login lookup by access code in LoginViewModel: a STATUS, an IDSTATERKIT, a TOKEN
 * and three agent fields.
 */
namespace SPAJMobile.Models
{
    public class BindingIdStaterKit
    {
        public int STATUS { get; set; }
        public string IDSTATERKIT { get; set; }
        public string TOKEN { get; set; }
        public string KDAGENPENUTUP { get; set; }
        public string LISENSIAGENPENUTUP { get; set; }
        public string NAMAAGENPENUTUP { get; set; }
    }
}
