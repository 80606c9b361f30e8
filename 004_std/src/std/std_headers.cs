using System.Runtime.CompilerServices;

namespace std
{
}
