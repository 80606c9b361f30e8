namespace psc
{
}
