/*
 * Allocates an IDataParameter array of the given length with every slot null; a negative length
 * throws OverflowException.
 */
namespace Singletons
{
    internal sealed class DataParameterArrayFactory
    {
        internal static System.Data.IDataParameter[] CreateDataParameters(int length)
        {
            return new System.Data.IDataParameter[length];
        }
    }

}
