/*
 * Stores one arc of the flow network for the shortest-path and flow routines: its endpoints,
 * capacity and current flow, a reduced cost in vægt that SSP rewrites each round, and the signed
 * input cost in startvægt from which that reduced cost is derived.
 */
using System;

namespace Shortest_path
{
    public class Edge
    {
        private Vertex _start;
        private Vertex _slut;
        private int _vægt;
        /// <summary>
        /// The reduced cost is rebuilt from this as startvægt minus start.pi plus slut.pi; an input
        /// cost of -3 stores vægt 3 and startvægt -3.
        /// </summary>
        private int _startvægt;
        private int _kapacitet;
        private int _flow;
        /// <summary>
        /// A copy of flow that FlowPath counts down while it splits the flow into source-to-sink
        /// paths.
        /// </summary>
        private int _tjekflow;

        public Vertex start
        {
            get { return _start; }
            set { _start = value; }
        }

        public Vertex slut
        {
            get { return _slut; }
            set { _slut = value; }
        }

        public int vægt
        {
            get { return _vægt; }
            set { _vægt = value; }
        }
        public int startvægt
        {
            get { return _startvægt; }
            set { _startvægt = value; }
        }
        public int kapacitet
        {
            get { return _kapacitet; }
            set { _kapacitet = value; }
        }
        public int flow
        {
            get { return _flow; }
            set { _flow = value; }
        }
        public int tjekflow
        {
            get { return _tjekflow; }
            set { _tjekflow = value; }
        }

        public Edge(Vertex start, Vertex slut, int kapacitet, int vægt)
        {
            //Sætter start og slut til parametrene
            this.start = start;
            this.slut = slut;
            this.kapacitet = kapacitet;
            //Sætter vægt til at være den absolutte værdi af vægten
            this.vægt = Math.Abs(vægt);
            //startvægt forbliver som parameteret, sådan den kan sendes retvendt.
            this.startvægt = vægt;
        }
    }
}
