using std;


namespace pb2cs
{
}
