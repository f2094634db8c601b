/*
 * Inserts one area whose description is the first command-line argument, or a fixed default when
 * none is given. It prints the id the insert returns, then prints every listed area as id,
 * description and gerencia separated by tabs.
 */
using System;
using Caltavan.Comun.BE;
using Caltavan.Comun.BL;

namespace Caltavan.Example
{
    /// <summary>
    /// Adds an area through AreasBL and prints the areas it lists.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            AreasBL objAreasBL = new AreasBL();
            string descripcion = args.Length > 0 ? args[0] : "Archivo Central";
            int id = objAreasBL.InsertarAreas(new Areas { Descripcion = descripcion });
            Console.WriteLine("Added area " + id + ": " + descripcion);
            foreach (Areas objAreas in objAreasBL.ListarAreas())
            {
                Console.WriteLine(objAreas.IdArea + "\t" + objAreas.Descripcion + "\t" + objAreas.Gerencia);
            }
        }
    }
}
