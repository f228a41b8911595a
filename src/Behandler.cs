using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Shortest_path
{
    public class Behandler
    {
        /// <summary>
        /// Runs successive shortest paths. Each round finds the cheapest residual path and pushes
        /// as much flow as the path can carry, but never more than the source excess, until that
        /// excess reaches 0.
        /// </summary>
        public void SSP(Vertex start, Vertex slut, List<Edge> edges, List<Vertex> vertices, int flow)
        {
            //Skriver detaljeret information til fil
            using (StreamWriter file = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "SSP-information.txt"))
            {
                //Pi-værdierne beholdes fra tidligere forespørgsler (0 ved den første), så de passer til kanternes vægte
                file.WriteLine("Pi-værdierne fra tidligere forespørgsler beholdes:");
                foreach (Vertex x in vertices)
                {
                    x.e = 0;
                    file.WriteLine("Pi(" + x.navn + ") = " + x.pi);
                }
                //Initialisere kilde og sluts e værdier
                start.e = flow;
                slut.e = -flow;
                file.WriteLine("Vi vil have " + start.e + " enheder flow igennem.");

                //Laver en ny edge liste sammensat af edges og kanter med modsatrettet pil.
                List<Edge> graf = new List<Edge>();
                foreach (Edge x in edges)
                {
                    graf.Add(x);
                    //Ny edge med modsat rettet pil og vægt.
                    graf.Add(new Edge(x.slut , x.start, x.flow, -x.startvægt));
                    //Den modsatrettede kants reducerede vægt er minus kantens
                    graf.Last().vægt = -x.vægt;
                }

                Path path = new Path();
                int mængde = 0;
                int løkke = 1;

                //Kører løkken så længe der stadig skal sendes mere flow til slutningen.
                while (start.e > 0)
                {

                    file.WriteLine("Den " + løkke + ". iterations værdier:");
                    //Kører Dijkstra og opdaterer Pi
                    foreach (Vertex x in vertices)
                    {
                        // Dijkstra is run once per node to get that node's distance. A node that
                        // cannot be reached gets the largest distance of the nodes that can.
                        x.pi = x.pi - Dijkstra(start, x, graf, vertices, path);
                        Console.Write("Pi(" + x.navn + ") = " + x.pi + "; ");
                        file.WriteLine("Pi(" + x.navn + ") = " + x.pi);
                    }
                    Console.WriteLine("\n");
                    file.WriteLine("\n");

                    //Kører opdateringen af vægt på alle edges. (flowet bliver også sendt med, som en variable i Edge-klassen, som forklares i Edge)
                    foreach (Edge x in graf)
                    {

                        // This is the reduced cost c - pi(u) + pi(v). For example, a cost of 4
                        // with pi(u)=-2 and pi(v)=-5 gives 4+2-5=1.
                        x.vægt = (x.startvægt - x.start.pi + x.slut.pi);
                        Console.Write("C(" + x.start.navn + x.slut.navn + ") = " + x.vægt + "; ");
                        // Only arcs with spare room are written to the log. The console shows all
                        // of them.
                        if(x.kapacitet - x.flow > 0)
                        file.WriteLine("C(" + x.start.navn + x.slut.navn + ") = " + x.vægt);

                    }

                    Console.WriteLine("\n\n");
                    //kører dijkstra som normalt for at finde stien fra start til slut
                    Dijkstra(start, slut, graf, vertices, path);

                    //Sender den mulige kapacitet igennem stien, dog højst det der mangler
                    mængde = Math.Min(path.Kapacitet, start.e);
                    foreach (Edge l in path.Kanter)
                    {
                        //Hvis den originale edges indeholder kanten, lægges flowet til kanten og kapaciteten til den modsatrettede kant
                        if (edges.Contains(l))
                        {
                            l.flow = l.flow + mængde;
                            // The arc's own reverse arc stands right after it in graf.
                            graf[graf.IndexOf(l) + 1].kapacitet += mængde;
                        }
                        //Ellers trækkes der fra kantens kapacitet og fra den modsatrettede kants flow
                        else
                        {
                            l.kapacitet = l.kapacitet - mængde;
                            graf[graf.IndexOf(l) - 1].flow -= mængde;
                        }
                    }

                    file.WriteLine("Sender " + mængde + " enheder flow gennem " + path.ToString() + ".");

                    //Trækker fra på start og slutte e værdien som er i forhold til kilden og udløbets kapacitet
                    start.e -= mængde;
                    slut.e += mængde;

                    løkke += 1;
                }

                Console.WriteLine("Følgende paths bliver brugt:");
                file.WriteLine("Følgende paths har flow:");
                List<Path> pathe = new List<Path>();
                //Finder alle mulige paths og skriver dem til konsollen + fil sammen med hvor meget flow de har.
                FlowPath(start, slut, edges, vertices, pathe);
                foreach(Path x in pathe)
                {
                    Console.WriteLine(x.ToString() + " med " + x.Flow + " enheder flow.");
                    file.WriteLine(x.ToString() + " med " + x.Flow + " enheder flow.");
                }
            }
        }
        //Returnere minimumsvægten på shortest path
        public int Dijkstra(Vertex start, Vertex slut, List<Edge> edges, List<Vertex> vertices, Path path)
        {
            // A label of -1 means the node has not been reached. Clearing the routes stops a route
            // from an earlier call from being reused.
            foreach (Vertex x in vertices)
            {
                x.label = -1;
                //Clear paths til hver vertex
                x.paths.Clear();
            }

            //Clear path edgesne
            path.Kanter.Clear();

            start.label = 0;
            start.path = start.navn.ToString();
            start.paths.Add(start);

            List<Vertex> S = new List<Vertex>();
            S.Add(start);
            //Kører inde i en løkke, hvor den starter ved kilden, og finder den mindst vægt på edges som kommer ud
            //af de vertices den har besøgt endnu. Slutter når før den besøger sluten
            while (!S.Contains(slut))
            {
                //Sætter label til startens label plus vægten, for alle edges der kommer ud af start
                var edge_from_start = edges.Where(x =>
                x.start == S.Last());
                foreach (Edge x in edge_from_start)
                {
                    // Arcs with no spare room (capacity - flow equal to 0) are skipped. Only the
                    // last node added to S is expanded.
                    if ((x.slut.label == -1 || x.slut.label > x.start.label + x.vægt) && x.kapacitet - x.flow != 0)
                    {
                        x.slut.label = x.start.label + x.vægt;
                        x.slut.path = x.start.path + "," + x.slut.navn;
                        x.slut.paths.Clear();
                        foreach (Vertex y in x.start.paths)
                        {
                            x.slut.paths.Add(y);
                        }
                        x.slut.paths.Add(x.slut);
                    }
                }

                //Sætter det næste punkt som en der ikke er i Sets og har mindst vægt
                Vertex næste = vertices.Where(x =>
                    !S.Contains(x) &&
                    x.label != -1).OrderBy(x => x.label).FirstOrDefault();
                //Kan slut ikke nås, får den den største label blandt de nåede punkter
                if (næste == null)
                {
                    slut.label = S.Max(x => x.label);
                    break;
                }
                S.Add(næste);


            }


            //Forvandler vertex til edge i path og retunerer minimumsvægten
            for (int i = 0; i < slut.paths.Count - 1; i++)
            {
                // The chain of nodes is turned back into arcs by taking the cheapest arc with spare
                // room between each pair of nodes, as Dijkstra did.
                path.Kanter.Add(edges.Where(x => x.start == slut.paths.ElementAt(i) && x.slut == slut.paths.ElementAt(i+1) && x.kapacitet - x.flow != 0).OrderBy(x => x.vægt).First());
            }
            return slut.label;
            
        }

        public void FlowPath(Vertex start, Vertex slut, List<Edge> edges, List<Vertex> vertices, List<Path> pathe)
        {
            //Laver en variable i Edge klassen som tjekker hvor meget flow der stadig er i en edge
            foreach (Edge x in edges)
            {
                x.tjekflow = x.flow;
            }
            //Kører indtil der ikke er mere flow tilbage.
            while (edges.Where(x => 
            x.start == start).Select(x => x.tjekflow).Sum() != 0)
            {
                //Laver en variable i Path klassen som holder på listen med edges den har fulgt.
                Path path = new Path();
                List<Vertex> S = new List<Vertex>();
                S.Add(start);

                //Kører indtil den finder slutten, eller et punkt uden mere flow ud (slutningen af en anden forespørgsel)
                while (!S.Contains(slut) && edges.Any(x => x.tjekflow != 0 && x.start == S.Last()))
                {
                    //Tilføjer kanten med større flow end 0 og hvis sidste punkt i listen er dens start til pathens liste
                    path.Kanter.Add(edges.Where(x => x.tjekflow != 0 && x.start == S.Last()).First());
                    //Tilføjer slutpunktet af den første kant med flow, hvis start er sidste punkt
                    S.Add(edges.Where(x => x.tjekflow != 0 && x.start == S.Last()).Select(x => x.slut).First());
                } 
                pathe.Add(path);
                Console.WriteLine(path.ToString());

                //Finder den laveste flow i path og trækker den fra alle edges i path.
                int i = path.Kanter.Min(x => x.tjekflow);
                path.Flow = i;
                foreach(Edge x in path.Kanter)
                {
                    x.tjekflow -= i;
                }
                
            }
               
            
        }

    }
}
