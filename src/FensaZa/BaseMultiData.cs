namespace FensaZa
{
    public class BaseMultiData
    {
        public string RepresentativeName { get; set; }
        public string Criterion { get; set; }
        public double Val { get; set; }

        public BaseMultiData(string representativeName, string criterion, double val)
        {
            RepresentativeName = representativeName;
            Criterion = criterion;
            Val = val;
        }
    }
}
