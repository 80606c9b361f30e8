using psc;
using std;

namespace pb2cs
{

}
