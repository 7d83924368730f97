using System.ComponentModel.DataAnnotations;

namespace EAD_Project.Models
{
    public class Doctor
    {
        [Key]
        public int D_id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Password { get; set; }
    }
}
