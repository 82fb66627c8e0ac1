using System;

using Calbelia.CommandManagement;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Class to manage command about Infos items.
    /// </summary>
    public class CommandInfos : AbstractCommand
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CommandInfos"/>.
        /// </summary>
        /// <param name="commandName">Nom de la commande.</param>
        public CommandInfos(string commandName) 
            : base(commandName)
        {
        }

        /// <summary>
        /// Exécute cette instance.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">L'<see cref="EventArgs"/> instance contenant les données de l'évènement.</param>
        public override void Execute(object sender, EventArgs e)
        {
            // The message box lists these names in a shuffled order.
            string[] infos = { "Alex Morel", "Claire Fontaine", "Hugo Bernard", "Nina Lefort", "Sami Durand", "Paul Girard" };
            RandomGenerator rnd = RandomGenerator.Make();
            // Seeded from the clock, so the order differs between runs.
            rnd.SeedWithClock();

            int random = 0;

            for (int j = 1; j <= infos.Length; j++)
            {
                random = rnd.Next(1, infos.Length);
            }

            for (int i = 1; i <= infos.Length; i++)
            {
                // The indexes are 1-based here and converted by subtracting 1 in the swap.
                random = rnd.Next(i, infos.Length);
                Swap(ref infos, i - 1, random - 1);
            }
            string result = string.Empty;

            foreach (string str in infos)
            {
                result = result + "  " + str + Environment.NewLine;
            }

            System.Windows.Forms.MessageBox.Show(result, "IoSoftware Development Team");            
        }

        /// <summary>
        /// Swaps the specified infos.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="i">The i.</param>
        /// <param name="j">The j.</param>
        protected void Swap(ref string[] a, int i, int j)
        {
            // Both indexes must fall inside the array, or the Require check fails.
            Require.IsTrue(a.Length > 0);
            Require.IsTrue((i >= 0) && (i < a.Length));
            Require.IsTrue((j>=0)&&(j<a.Length));
            string one  = a[i];
            a[i] = a[j];
            a[j] = one;
        }
    }
}
