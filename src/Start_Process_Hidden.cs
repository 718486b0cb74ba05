namespace ACtool
{
    /// <summary>
    /// 启动外部程序：holds the arguments of one start so that it can run on its own thread
    /// (MainForm.StartProcess_Hidden); the start itself is MainForm.run_StartProcess_Hidden, which
    /// reads MainForm.Window_display for itself.
    /// </summary>
    public class Start_Process_Hidden
    {
        private string filepath;
        private string workdirectory;
        private string argslist;

        public Start_Process_Hidden(string filepath, string workdirectory, string argslist, int window_display)
        {
            this.filepath = filepath;
            this.workdirectory = workdirectory;
            this.argslist = argslist;
        }

        public void StartProcess()
        {
            MainForm.run_StartProcess_Hidden(filepath, workdirectory, argslist);
        }
    }
}
