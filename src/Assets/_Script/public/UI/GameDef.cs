namespace GameDef
{
}
