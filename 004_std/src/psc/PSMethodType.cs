using std;

namespace psc
{
}
