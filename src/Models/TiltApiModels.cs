/*
 * Settings and readings for Tilt hydrometers: a config with one on/off flag per colour, each
 * defaulting to false, and a reading that carries timepoint, temperature, SG, beer name, colour
 * and comment.
 */
namespace DalteRio.Models
{
    public class TiltHydrometerConfigModel
    {
        public bool Black { get; set; } = false;
        public bool Blue { get; set; } = false;
        public bool Green { get; set; } = false;
        public bool Orange { get; set; } = false;
        public bool Pink { get; set; } = false;
        public bool Purple { get; set; } = false;
        public bool Red { get; set; } = false;
        public bool Yellow { get; set; } = false;
    }

    public class TiltReadingModel
    {
        public double Timepoint { get; set; }
        public double Temp { get; set; }
        public double SG { get; set; }
        public string Beer { get; set; }
        public string Color { get; set; }
        public string Comment { get; set; }
    }
}
