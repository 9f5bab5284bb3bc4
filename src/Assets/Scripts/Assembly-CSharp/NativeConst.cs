namespace NativeConst
{
}
