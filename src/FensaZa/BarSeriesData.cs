/*
 * Wraps a list of BaseData bars with an optional Title, which stays null until assigned; the
 * constructor rejects only a null list.
 */
using System;
using System.Collections.Generic;

namespace FensaZa
{
    public class BarSeriesData
    {
        public List<BaseData> BarSeries { get; set; }
        public string Title { get; set; }

        public BarSeriesData(List<BaseData> barSeries)
        {
            // An empty list is accepted; a null list throws a plain Exception before BarSeries is
            // assigned.
            if (barSeries == null)
            {
                throw new Exception("Invalid bar series");
            }

            BarSeries = barSeries;
        }
    }
}
