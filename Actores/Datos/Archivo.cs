/*
 * Holds one picked file; the picker tests expect RutaArchivo to carry its MIME type.
 */
using System.IO;

namespace Actores.Datos
{
    public class Archivo
    {
        public string RutaArchivo { get; set; }
        public Stream ContenidoArchivo { get; set; }
        public string NombreArchivo { get; set; }
    }
}
