namespace std
{
}
