namespace Calbelia
{
    /// <summary>
    /// Identifies an object that generates random numbers.
    /// </summary>
    public interface IRandomGenerator
    {
        /// <summary>
        /// Sets a random seed for this generator.
        /// </summary>
        void Seed(int seed);

        /// <summary>
        /// Sets a random seed for this generator, taking the current time as reference.
        /// </summary>
        void SeedWithClock();

        /// <summary>
        /// Gets a random integer number.
        /// </summary>
        /// <returns>A random integer number.</returns>
        int Next();

        /// <summary>
        /// Gets a random integer number in the specified interval.
        /// </summary>
        /// <param name="inf">The inferior interval.</param>
        /// <param name="sup">The superior interval.</param>
        /// <returns>A random integer in <paramref name="inf"/> and <paramref name="sup"/>, inclusive.</returns>
        int Next(int inf, int sup);

        /// <summary>
        /// Gets a random boolean value.
        /// </summary>
        /// <param name="prob">The probability for <b>true</b>.</param>
        /// <returns>A boolean based on the given probability.</returns>
        bool Next(int prob);
    }
}
