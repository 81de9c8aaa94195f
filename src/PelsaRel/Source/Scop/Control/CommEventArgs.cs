/*
 * Carries up to four channels of sampled integer values for the scope view, each list paired with
 * an index field for its channel.
 */
using System;
using System.Collections.Generic;

namespace PelsaRel.Source.Scop.Control
{
    public class CommEventArgs : EventArgs
    {
        public List<int> buff1 = new List<int>();
        public List<int> buff2 = new List<int>();
        public List<int> buff3 = new List<int>();
        public List<int> buff4 = new List<int>();

        public int channel1Index;
        public int channel2Index;
        public int channel3Index;
        public int channel4Index;
    }
}
