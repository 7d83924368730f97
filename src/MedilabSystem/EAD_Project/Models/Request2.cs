namespace EAD_Project.Models
{
    public class Request2
    {
        public int Id { get; set; }
        public int D_id { get; set; }
        public int P_id { get; set; }
        public string Issue { get; set; }
        public string SymptomDuration { get; set; }
        public string AppointmentStatus { get; set; }
    }
}
