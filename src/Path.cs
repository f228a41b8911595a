using System;
using System.Collections.Generic;
using System.Linq;

namespace Shortest_path
{
    public class Path 
    {
        public List<Edge> Kanter = new List<Edge>();
        //Hvor meget flow FlowPath sender gennem pathen.
        public int Flow;
        
        //Længde er summen af vægtene på kanterne.
        public int Længde
        {
            // This adds up the working (reduced) costs, not the costs as given.
            get { return Kanter.Select(x => x.vægt).Sum(); }
        }
        //Finder den laveste flow capacitet på alle edges i pathe.
        public int Kapacitet
        {
               // This is the least spare room along the path. Min() throws if the path has no
               // arcs.
               get{ return Kanter.Select(x => x.kapacitet - x.flow).Min(); }
        }

        public override string ToString()
        {
            var x = "Path = (";
            foreach (Edge y in Kanter)
            {
                // IndexOf finds the first match, so an arc that appears twice would close the text
                // too early.
                if(Kanter.IndexOf(y) == Kanter.Count - 1)
                x = x + y.start.navn + "," + y.slut.navn + ")";
                else
                    x = x + y.start.navn + ",";
            }
            return x;

        }
    }
}
