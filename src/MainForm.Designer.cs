namespace ACtool
{
    partial class MainForm
    {
    }

}
