using System;

namespace InterReg.Genetic
{
    /// <summary>
    /// Fitness of one genome; higher is better.
    /// </summary>
    public delegate double GAFunction(double[] values);

    /// <summary>
    /// Genetic algorithm on real-valued genes. Each generation is bred from the last by
    /// tournament selection, uniform crossover and mutation. A mutation moves a gene by a normal
    /// random number times (|gene| + 1) times a factor drawn log-uniformly between 1E-9 and 10,
    /// so genes can grow tenfold per generation to whatever size the fitness asks for, and can
    /// also be refined to nine significant digits.
    /// </summary>
    public class GA
    {
        public delegate void GenerationCalculatedEventHandler(GA ga, ref bool Cancel);

        /// <summary>
        /// Raised after each generation; setting Cancel to true ends Go.
        /// </summary>
        public event GenerationCalculatedEventHandler GenerationCalculated;

        // Probability that a gene of a child mutates (1 mutates every gene).
        public double MutationRate { get; set; }
        public int GenomeSize { get; set; }
        public int PopulationSize { get; set; }
        public int Generations { get; set; }
        // Carries the best genome unchanged into the next generation.
        public bool Elitism { get; set; }
        public GAFunction FitnessFunction { get; set; }

        private double[][] genomes;
        private double[] fitness;
        private Random rnd = new Random();

        public void Go()
        {
            genomes = new double[PopulationSize][];
            fitness = new double[PopulationSize];
            for (int i = 0; i < PopulationSize; i++)
            {
                genomes[i] = new double[GenomeSize];
                for (int j = 0; j < GenomeSize; j++) genomes[i][j] = rnd.NextDouble() * 2 - 1;
            }
            Rank();

            for (int gen = 0; gen < Generations; gen++)
            {
                double[][] next = new double[PopulationSize][];
                int start = 0;
                if (Elitism)
                {
                    next[0] = (double[])genomes[PopulationSize - 1].Clone();
                    start = 1;
                }
                for (int i = start; i < PopulationSize; i++)
                {
                    double[] a = genomes[Tournament()];
                    double[] b = genomes[Tournament()];
                    double[] child = new double[GenomeSize];
                    for (int j = 0; j < GenomeSize; j++)
                    {
                        child[j] = rnd.NextDouble() < 0.5 ? a[j] : b[j];
                        if (rnd.NextDouble() < MutationRate)
                            child[j] += Gauss() * (Math.Abs(child[j]) + 1) * Math.Pow(10, rnd.NextDouble() * 10 - 9);
                    }
                    next[i] = child;
                }
                genomes = next;
                Rank();

                bool cancel = false;
                if (GenerationCalculated != null) GenerationCalculated(this, ref cancel);
                if (cancel) break;
            }
        }

        /// <summary>
        /// A copy of the fittest genome of the current generation and its fitness.
        /// </summary>
        public void GetBest(out double[] values, out double fitness)
        {
            values = (double[])genomes[PopulationSize - 1].Clone();
            fitness = this.fitness[PopulationSize - 1];
        }

        // Evaluates every genome and sorts the population by fitness, the fittest last (a NaN
        // fitness sorts first).
        private void Rank()
        {
            for (int i = 0; i < PopulationSize; i++) fitness[i] = FitnessFunction(genomes[i]);
            Array.Sort(fitness, genomes);
        }

        // The fitter of two genomes drawn at random (higher index is fitter).
        private int Tournament()
        {
            return Math.Max(rnd.Next(PopulationSize), rnd.Next(PopulationSize));
        }

        private double Gauss()
        {
            return Math.Sqrt(-2 * Math.Log(1 - rnd.NextDouble())) * Math.Cos(2 * Math.PI * rnd.NextDouble());
        }
    }
}
