using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Shortest_path
{
    /// <summary>
    /// Reads Liste.txt line by line, and each request line (ST) is solved as soon as it is read, so
    /// its flow stacks on the flows from earlier requests in the file.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            //Initialisere lister
            List<Vertex> vertices = new List<Vertex>();
            List<Edge> edges = new List<Edge>();

            Behandler behandler = new Behandler();

            //Læser fil igennem for at initialisere Vertex og Edge lister
            string text;
            StreamReader file =
                new StreamReader(AppDomain.CurrentDomain.BaseDirectory + "Liste.txt");
            while ((text = file.ReadLine()) != null)
            {
                //Split linjen, initialiserer vertices hvis linjen begynder med "Vertex",
                //initialiserer edges hvis linjen begynder med "Edge" med parametrene det fik, og start/slut er Vertices i Vertex listen
                string[] words = text.Split(',');
                // The fields are comma separated with no trimming, so " Vertex" or a name with a
                // space before it will not match.
                if (words[0].Equals("Vertex"))
                {
                    // Only the first character of a name is kept, so "AB" and "AC" both become
                    // vertex 'A'.
                    vertices.Add(new Vertex(words[1].ToCharArray()[0]));
                }
                if (words[0].Equals("Edge"))
                {
                    // First() throws when no vertex of that name has been read yet, so every
                    // vertex must be listed before the edges that use it.
                    Vertex start = vertices.Where(x => x.navn == words[1].ToCharArray()[0]).First();
                    Vertex slut = vertices.Where(x => x.navn == words[2].ToCharArray()[0]).First();

                    // The fourth field is the capacity and the fifth is the cost, the same order
                    // as the Edge constructor's parameters.
                    edges.Add(new Edge(start, slut, int.Parse(words[3]), int.Parse(words[4])));
                }
                if (words[0].Equals("ST"))
                {
                    Vertex start = vertices.Where(x => x.navn == words[1].ToCharArray()[0]).First();
                    Vertex slut = vertices.Where(x => x.navn == words[2].ToCharArray()[0]).First();

                    // Edges and vertices are passed by reference, and SSP changes their flow,
                    // capacity and pi values in place.
                    behandler.SSP(start, slut, edges, vertices, int.Parse(words[3]));
                }
            }
            file.Close();

            Console.WriteLine("\n\n\n");
            //printer flowet af alle kanterne
            foreach(Edge x in edges)
            {
                Console.WriteLine(x.start.navn.ToString() + x.slut.navn + " har " + x.flow + "/" + x.kapacitet);
            }

            Console.ReadLine();

        }
    }
}
