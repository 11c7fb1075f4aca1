/*
 * Lets the user pick several files; per the tests, a cancelled pick gives null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Actores.Datos;

namespace Actores.DependencyServices
{
    public interface IPicturePicker
    {
        Task<List<Archivo>> GetImageStreamAsync();
    }
}
