namespace TalneZo
{
    public partial class FlexiBee
    {
    }
}
