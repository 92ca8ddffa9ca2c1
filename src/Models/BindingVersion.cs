/*
 * Carries two strings, MOBISS and SPAJ, and has no behaviour of its own.
 */
namespace SPAJMobile.Models
{
    public class BindingVersion
    {
        public string MOBISS { get; set; }
        public string SPAJ { get; set; }
    }
}
