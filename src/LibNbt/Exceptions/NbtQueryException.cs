/*
 * An exception that carries only a message, handed unchanged to System.Exception.
 */
namespace LibNbt.Exceptions
{
    public class NbtQueryException : System.Exception
    {
        public NbtQueryException(string message)
            : base(message)
        {
        }
    }
}
