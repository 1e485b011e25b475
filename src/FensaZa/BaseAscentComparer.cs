using System.Collections.Generic;

namespace FensaZa
{
    public class BaseAscentComparer : IComparer<BaseData>
    {
        public int Compare(BaseData x, BaseData y)
        {
            return x.Val.CompareTo(y.Val);
        }
    }
}
