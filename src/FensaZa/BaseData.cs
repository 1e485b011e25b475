using System.Windows.Media;
using Telerik.Windows.Controls;

namespace FensaZa
{
    public class BaseData : ViewModelBase
    {
        private Brush color;

        public string RepresentativeName { get; set; }
        public double Val { get; set; }

        public Brush Color
        {
            get { return color; }
            set
            {
                color = value;
                OnPropertyChanged("Color");
            }
        }

        public BaseData(string representativeName, double val, Brush color)
        {
            RepresentativeName = representativeName;
            Val = val;
            Color = color;
        }
    }
}
