using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Shortest_path
{
    // Alle tests ligger i én klasse, så de ikke kører samtidig: de skriver Liste.txt og SSP-information.txt ved siden af programmet.
    public class BehandlerTests
    {
        //Skriver Liste.txt ved siden af programmet, kører Main og returnerer slutlinjerne "XY har f/c"
        static IEnumerable<string> Kør(params string[] linjer)
        {
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "Liste.txt", linjer);
            TextWriter ud = Console.Out;
            TextReader ind = Console.In;
            StringWriter tekst = new StringWriter();
            try
            {
                Console.SetOut(tekst);
                Console.SetIn(new StringReader("\n"));
                typeof(Behandler).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Console.SetOut(ud);
                Console.SetIn(ind);
            }
            return tekst.ToString().Split('\n').Select(x => x.TrimEnd()).Where(x => x.Contains(" har "));
        }

        static string[] Log()
        {
            return File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "SSP-information.txt");
        }

        static readonly string[] Netværk = { "Vertex,S", "Vertex,A", "Vertex,B", "Vertex,T",
            "Edge,S,A,4,2", "Edge,S,B,2,2", "Edge,A,B,2,1", "Edge,A,T,3,3", "Edge,B,T,5,1" };

        static readonly string[] Resultat = { "SA har 3/4", "SB har 2/2", "AB har 2/2", "AT har 1/3", "BT har 4/5" };

        [Fact]
        public void HeleKørslenSenderPræcistDetØnskedeFlowBilligst()
        {
            var ud = Kør(Netværk.Append("ST,S,T,5").ToArray());

            Assert.Equal(Resultat, ud);
            Assert.Equal(new[] {
                "Sender 2 enheder flow gennem Path = (S,B,T).",
                "Sender 2 enheder flow gennem Path = (S,A,B,T).",
                "Sender 1 enheder flow gennem Path = (S,A,T)." }, Log().Where(x => x.StartsWith("Sender")));
        }

        [Fact]
        public void AndenForespørgselsFlowLæggesOvenPåDenFørste()
        {
            var ud = Kør(Netværk.Append("ST,S,T,2").Append("ST,S,T,3").ToArray());

            Assert.Equal(Resultat, ud);
            Assert.Contains("Vi vil have 3 enheder flow igennem.", Log());

            // Den anden forespørgsel skal bruge pi-værdierne fra den første: A,S,B koster 3, A,B koster 4.
            Assert.Equal(new[] { "AB har 0/3", "SB har 3/3", "AS har 1/1" },
                Kør("Vertex,S", "Vertex,A", "Vertex,B", "Edge,A,B,3,4", "Edge,S,B,3,1", "Edge,A,S,1,2", "ST,S,B,2", "ST,A,B,1"));
            // Den modsatrettede kant S,A skal have sin reducerede vægt, så flowet på A,S fortrydes.
            Assert.Equal(new[] { "BA har 1/3", "AS har 0/1", "BS har 1/1" },
                Kør("Vertex,S", "Vertex,A", "Vertex,B", "Edge,B,A,3,4", "Edge,A,S,1,1", "Edge,B,S,1,4", "ST,B,S,2", "ST,S,A,1"));

            // Flowet fra en forespørgsel med et andet slutpunkt bliver også til en path.
            Assert.Equal(new[] { "ST har 1/1", "SA har 1/1" },
                Kør("Vertex,S", "Vertex,A", "Vertex,T", "Edge,S,T,1,1", "Edge,S,A,1,1", "ST,S,T,1", "ST,S,A,1"));
            Assert.Equal(new[] { "Path = (S,T) med 1 enheder flow.", "Path = (S,A) med 1 enheder flow." },
                Log().Where(x => x.StartsWith("Path")));
        }

        [Fact]
        public void FlowSendesTilbageGennemEnModsatrettetKant()
        {
            // Den billigste første path (S,A,B,T) skal delvist fortrydes for at få 2 enheder igennem.
            var ud = Kør("Vertex,S", "Vertex,A", "Vertex,B", "Vertex,T", "Edge,S,A,1,1", "Edge,A,T,1,5",
                "Edge,A,B,1,1", "Edge,B,T,1,1", "Edge,S,B,1,5", "ST,S,T,2");

            Assert.Equal(new[] { "SA har 1/1", "AT har 1/1", "AB har 0/1", "BT har 1/1", "SB har 1/1" }, ud);
            Assert.Contains("Sender 1 enheder flow gennem Path = (S,B,A,T).", Log());

            // En original kant i modsat retning er ikke kantens modsatrettede kant.
            Assert.Equal(new[] { "TS har 0/1", "ST har 2/2" }, Kør("Vertex,S", "Vertex,T", "Edge,T,S,1,1", "Edge,S,T,2,1", "ST,S,T,2"));
        }

        [Fact]
        public void FlowPathDelerFlowetOpIPaths()
        {
            Vertex s = new Vertex('S'), a = new Vertex('A'), b = new Vertex('B'), c = new Vertex('C'), t = new Vertex('T');
            List<Edge> edges = new List<Edge> { new Edge(s, a, 2, 1), new Edge(a, b, 1, 1), new Edge(a, t, 2, 1),
                new Edge(b, t, 1, 1), new Edge(s, c, 1, 1), new Edge(c, a, 1, 1) };
            foreach (Edge x in edges)
                x.flow = x.kapacitet;
            List<Path> pathe = new List<Path>();

            new Behandler().FlowPath(s, t, edges, new List<Vertex> { s, a, b, c, t }, pathe);

            Assert.Equal(new[] { "Path = (S,A,B,T) 1", "Path = (S,A,T) 1", "Path = (S,C,A,T) 1" },
                pathe.Select(x => x.ToString() + " " + x.Flow));
        }

        [Fact]
        public void DijkstraFinderKortesteRuteUdenomFyldteKanter()
        {
            Vertex s = new Vertex('S'), a = new Vertex('A'), b = new Vertex('B'), t = new Vertex('T');
            List<Edge> edges = new List<Edge> { new Edge(s, t, 1, 10), new Edge(s, a, 1, 1), new Edge(a, t, 1, 0),
                new Edge(a, t, 1, 2), new Edge(s, b, 1, 0), new Edge(b, t, 1, 0) };
            edges[2].flow = 1;
            edges[4].flow = 1;
            Path path = new Path();
            List<Vertex> vertices = new List<Vertex> { s, a, b, t };

            int længde = new Behandler().Dijkstra(s, t, edges, vertices, path);

            Assert.Equal(3, længde);
            Assert.Equal("Path = (S,A,T)", path.ToString());
            Assert.Equal(1, path.Kapacitet);
            // B kan ikke nås, så den får den største afstand blandt dem der kan.
            Assert.Equal(3, new Behandler().Dijkstra(s, b, edges, vertices, path));
        }
    }
}
