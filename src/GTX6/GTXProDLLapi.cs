namespace GTX6
{
}
