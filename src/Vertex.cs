/*
 * Holds a node's per-run state for the flow routines: Dijkstra's label and node chain, SSP's
 * potential pi and excess e.
 */
using System.Collections.Generic;

namespace Shortest_path
{
    public class Vertex
    {
        private char _navn;
        /// <summary>
        /// Dijkstra's tentative distance, where -1 means not reached yet.
        /// </summary>
        private int _label;
        private int _pi;
        private int _e;
        private string _path;
        /// <summary>
        /// The nodes from Dijkstra's start to this one, rebuilt each time its label improves.
        /// </summary>
        public List<Vertex> paths = new List<Vertex>();

        public char navn
        {
            get { return _navn; }
            set { _navn = value; }
        }

        public int label
        {
            get { return _label; }
            set { _label = value; }
        }
        public int pi
        {
            get { return _pi; }
            set { _pi = value; }
        }
        public int e
        {
            get { return _e; }
            set { _e = value; }
        }

        public string path
        {
            get { return _path; }
            set { _path = value; }
        }

        public Vertex(char navn)
        {
            this.navn = navn;
        }
    }
}
