namespace std
{

}
