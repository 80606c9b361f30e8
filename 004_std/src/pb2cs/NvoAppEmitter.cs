namespace pb2cs
{
}
