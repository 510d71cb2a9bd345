using System;
using log4net;
using System.Reflection;

namespace org.fentetix.lorretix.aum.utilities
{
	/*
	 * The Boxes class is used to store data into multiple boxes, basically it is a
	 * circular ring, where the interval between each box is specified as boxInterval
	 * (in microseconds). The size of the Boxes depends on how many intervals you need.
	 * Example: you might set two 5 second interval to get the average speed. 
	 */

	public class Boxes
    {
        static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
        private const double US_PER_SECOND = 1000000.0d;
        private const double US_PER_MILLISECOND = 1000.0d;

        private static DateTime arbitraryStart = DateTime.Now - TimeSpan.FromSeconds(1d);

        private ulong useconds()
        {
            return (ulong)((DateTime.Now - arbitraryStart).TotalMilliseconds * US_PER_MILLISECOND);
        }
        private ulong useconds(DateTime fakeNow)
        {
            return (ulong)((fakeNow - arbitraryStart).TotalMilliseconds * US_PER_MILLISECOND);
        }
		private uint curNumBoxes = 0;
        private ulong sum;
        private uint index;
        private ulong[] boxes_data = null;
        private ulong[] boxes_start = null;
        private ulong lastaccess;
        private uint box_interval;

		public Boxes(uint numBoxes, uint intervalPerBox)
		{
			boxes_data = null;
			boxes_start = null;
			box_interval = intervalPerBox;
			init(numBoxes);
		}

		public Boxes(uint numBoxes, uint intervalPerBox, DateTime startTime)
		{
			boxes_data = null;
			boxes_start = null;
			box_interval = intervalPerBox;
			init(numBoxes, startTime);
		}

        public void init()
        {
            init(curNumBoxes);
        }

        public void init(DateTime startTime)
        {
            init(curNumBoxes, startTime);
        }

        public void init(uint numBoxes)
		{
			sum = 0;
			index = 0;
			if (numBoxes != curNumBoxes)
			{
				boxes_data = new ulong[numBoxes];
				boxes_start = new ulong[numBoxes];
			}

			ulong start = useconds();
			for (uint i = 0; i < numBoxes; ++i)
			{
				boxes_data[i] = 0;
				boxes_start[i] = start;
			}
			lastaccess = start;
			curNumBoxes = numBoxes;
		}

		public void init(uint numBoxes, DateTime startTime)
		{
			sum = 0;
			index = 0;
			if (numBoxes != curNumBoxes)
			{
				boxes_data = new ulong[numBoxes];
				boxes_start = new ulong[numBoxes];
			}
            ulong start = useconds(startTime);
			for (uint i = 0; i < numBoxes; ++i)
			{
				boxes_data[i] = 0;
				boxes_start[i] = start;
			}
			lastaccess = start;
			curNumBoxes = numBoxes;
		}

		public void printBoxes()
		{
            Console.WriteLine("sum = {0}\n", this.sum);
            Console.WriteLine("index = {0}\n", this.index);

			for (uint i = 0; i < curNumBoxes; ++i)
				Console.WriteLine("{0}: data = {1}  start = {2}\n", i, boxes_data[i], boxes_start[i]);
            Console.WriteLine("lastaccess = {0}\n", lastaccess);
		}

        public void updateBoxes(ulong increment)
        {
			// Box index is the current index of the Boxes array
			ulong now = useconds();
            // Sum is the running total for all the boxes
			sum += increment;
			// Now we must update the value in the box
            ulong cur_index_start = boxes_start[index];
            while (now > boxes_start[index] + box_interval)
            {
                index = (index + 1) % curNumBoxes;
				// Need to reset values, so don't screw things up
				sum -= boxes_data[index];
				lastaccess += box_interval;
				cur_index_start += box_interval;
				boxes_start[index] = cur_index_start;
				boxes_data[index] = 0;
            }
            // The value in the box we are curently dealing with:
            boxes_data[index] += increment;
            // Now we must update our access time
			lastaccess = now;
        }

		public void updateBoxes(ulong increment, DateTime fakeNow)
		{
			// Box index is the current index of the Boxes array
			ulong now = useconds(fakeNow);
			// Sum is the running total for all the boxes
			sum += increment;
			// Now we must update the value in the box
			ulong cur_index_start = boxes_start[index];
			while (now > boxes_start[index] + box_interval)
			{
				index = (index + 1) % curNumBoxes;
				// Need to reset values, so don't screw things up
				sum -= boxes_data[index];
				lastaccess += box_interval;
				cur_index_start += box_interval;
				boxes_start[index] = cur_index_start;
				boxes_data[index] = 0;
			}
			// The value in the box we are curently dealing with:
			boxes_data[index] += increment;
			// Now we must update our access time
			lastaccess = now;
		}

        public void resizeBoxes(uint numBoxes)
        {
            if (numBoxes != curNumBoxes)
            {
                init(numBoxes);
            }
        }

        public bool verify()
        {
			ulong verify_sum = 0;
			for (uint i = 0; i < curNumBoxes; ++i)
				verify_sum += boxes_data[i];
            return (verify_sum == sum);
        }

        public double boxesAvg() 
        {
            double measureTime = lastaccess - boxes_start[(index + 1) % curNumBoxes];
            if (measureTime <= 0)
                return 0;

            // Rate in bytes / second
            return (sum * US_PER_SECOND) / measureTime;
        }

        public double boxesVariance()
        {
            try
            {
                double average = this.boxesAvg();
                double sumOfSquaredDifferences = 0;

                uint startIndex = (index + 1) % curNumBoxes;
                for (uint curIndex = startIndex; curIndex != index; curIndex = (curIndex + 1) % curNumBoxes)
                {
                    ulong curData = boxes_data[curIndex];
                    ulong curStart = boxes_start[curIndex];
                    ulong nextStart = boxes_start[(curIndex + 1) % curNumBoxes];

                    if (curData == 0 || nextStart <= curStart)
                    {
                        continue;
                    }
                    double curInterval = nextStart - curStart;
                    double curRate = (curData * US_PER_SECOND) / curInterval;
                    double difference = curRate - average;
                    difference = difference * difference;
                    sumOfSquaredDifferences += difference;
                }


                return Math.Sqrt(sumOfSquaredDifferences / curNumBoxes);
            }
            catch (Exception)
            {
                return double.MaxValue;
            }
        }
    }
}
