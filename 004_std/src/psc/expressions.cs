using psc.ast;
using std;

namespace psc
{
}
