namespace GTXPRO
{
    using GTX6;

}
