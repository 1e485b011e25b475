using System.Collections.Generic;

namespace FensaZa
{
    public class BaseDescentComparer : IComparer<BaseData>
    {
        public int Compare(BaseData x, BaseData y)
        {
            return y.Val.CompareTo(x.Val);
        }
    }
}
