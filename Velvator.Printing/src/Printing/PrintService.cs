/*
 * An empty class with only a parameterless constructor and no members.
 */
using System.ComponentModel.Composition;

namespace Velvator.Printing
{
    public class PrintService 
    {
        public PrintService()
        { }
    }
}
