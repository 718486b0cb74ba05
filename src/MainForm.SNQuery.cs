/*
 * Checks a scanned serial number against the device list and handles a few menu toggles for the
 * main form. When the query box gets Enter with a 14-character value, the handler finds the
 * matching row and clears its status columns. It then launches a hidden external process with a
 * command line built from that row and polls the row's status column until it changes or times
 * out. Based on the status, mode and host columns, it either deletes the serial from two INI files
 * and from the list, or reports which checks failed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HotelSystemORM.Unitl;

namespace ACtool
{
    public partial class MainForm : Form
    {

        //无线查询
        private void SN_query_KeyDown(object sender, KeyEventArgs e)
        {

            // Only Enter with exactly 14 characters starts a check; any other input stays in the
            // box untouched.
            if ((e.KeyCode == Keys.Enter) && (this.SN_query.Text.Length == 14))
            {
                // num records whether any row matched; after the loop it decides whether the
                // not-found prompt is shown.
                int num = 0;
                for (int i = 0; i < this.listView_DeviceList.Items.Count; i++)
                {

                    //查找SN是否存在一致
                    if (this.listView_DeviceList.Items[i].SubItems[3].Text == this.SN_query.Text)
                    {
                        num = 1;
                        //清空上次的检查结果
                        listView_DeviceList.Items[i].SubItems[1].Text = "";
                        listView_DeviceList.Items[i].SubItems[2].Text = "";

                        comm_line = (listView_DeviceList.Items[i].SubItems[0].Text + " B1711D02 " + server_port_list[4]) + " 0 0";


                        if (Window_display == 1) { textBox_comLine.AppendText("Rapid Detection ping 22 Port: " + comm_line + "\r\n"); }           
                        StartProcess_Hidden("ACsshcom.exe", "", comm_line);

                        // The loop polls every 100 ms, at most 30 times (about 3 seconds), until
                        // column 2 gets text, and leaves early on "Connection fail". It never
                        // writes column 2 itself, so it depends on that column being filled
                        // elsewhere while Delay runs.
                        int temp_nu = 0;
                        while ((listView_DeviceList.Items[i].SubItems[2].Text == ""))
                        {
                            temp_nu++;
                            if ((temp_nu >= 30) || (listView_DeviceList.Items[i].SubItems[2].Text == "Connection fail"))
                            { break; }
                            Delay(100);
                        }

                        Delay(200);

                        // Passes when column 1 is still empty and column 2 reads "Connection
                        // fail", or when column 2 holds the other failure text, column 10 is FITAP
                        // and column 4 is AP or AirPo. For example, an empty column 1 with
                        // "Connection fail" passes whatever columns 4 and 10 hold.
                        if (((listView_DeviceList.Items[i].SubItems[1].Text == "") && (listView_DeviceList.Items[i].SubItems[2].Text == "Connection fail")) || (((listView_DeviceList.Items[i].SubItems[2].Text == "连接失败") && (listView_DeviceList.Items[i].SubItems[10].Text == "FITAP")) && (listView_DeviceList.Items[i].SubItems[4].Text == "AP" || listView_DeviceList.Items[i].SubItems[4].Text == "AirPo")))
                        {

                            IniFiles mini = new IniFiles(config_sn);
                            IniFiles mini2 = new IniFiles(sn_list);

                            // The serial is read from column 3 and removed as a section from both
                            // files before the row is removed, because the row is no longer
                            // available afterwards.
                            mini.IniDeleteSection(listView_DeviceList.Items[i].SubItems[3].Text, "");
                            mini2.IniDeleteSection(listView_DeviceList.Items[i].SubItems[3].Text, "");
                            listView_DeviceList.Items[i].Remove();

                            check_Online_Total();


                            open_PromptBox("AP检测", "【PASS】" + "\r\n\r\nSN通过AP检测", "", "", 0);

                        }
                        else
                        {
                            open_PromptBox("AP检测", "【Fail】" + "\r\n\r\nSN未通过AP检测，请检查设备是否未断电、开关是否在FIT" + "\r\n\r\n在线检测（要求为空）：" + listView_DeviceList.Items[i].SubItems[1].Text + "    " + strIIF(listView_DeviceList.Items[i].SubItems[1].Text == "", "", "不符合") + "\r\n模式检测（要求为FITAP）：" + listView_DeviceList.Items[i].SubItems[10].Text + "    " + strIIF(listView_DeviceList.Items[i].SubItems[10].Text == "FITAP", "", "不符合") + "\r\nHost检测（要求为AP或AirPo）：" + listView_DeviceList.Items[i].SubItems[4].Text + "    " + strIIF(listView_DeviceList.Items[i].SubItems[4].Text == "AP" || listView_DeviceList.Items[i].SubItems[4].Text == "AirPo", "", "不符合"), "", "", 0);

                        }
                        // Stops at the first matching row, so a duplicate serial further down the
                        // list is never checked.
                        break;
                    }
                }
                if (num == 0)
                {
                    open_PromptBox("AP检测", "【Fail】列表中未找到SN，" + "\r\n请检查设备是否已上电并接入AP测试路由器网络中\r\n\r\nSN：" + this.SN_query.Text +
                    "\r\n\r\nAP检测要求：\r\n1、所有AP待测试设备必须将开关拔到【FIT】\r\n2、设备上电后启动时间40秒左右，手动扫描设备\r\n3、级联的设备从最后一台断电检测", "", "", 0);
                }

                // The box is cleared and refocused whether or not the serial was found, so the
                // next one can be scanned straight away.
                this.SN_query.Text = "";
                SN_query.Focus();


            }

        }

      

        private void aPCheckToolStripMenuItem_Click(object sender, EventArgs e)
        {

            aPCheckToolStripMenuItem.Checked = !aPCheckToolStripMenuItem.Checked;

        }


        /// <summary>
        /// The fail prompt uses this to append the mismatch text only after a column that failed
        /// its check.
        /// </summary>
        public string strIIF( bool condition,string trueValue, string falseValue ){
            if (condition) { return trueValue; } else return falseValue;
        }




        private void timerconfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            timerconfigToolStripMenuItem.Checked = !timerconfigToolStripMenuItem.Checked;
            if (timerconfigToolStripMenuItem.Checked)
           {
                timer_config.Enabled = true;              
            }
            else
            {
                timer_config.Enabled = false;          
            }

             // The counter and the Run_time display are reset on every toggle, whether the timer
             // is being turned on or off.
             timer_config_num = 0;
             Run_time.Text = "0";
        }


        /// <summary>
        /// The designer components are disposed only on explicit disposal, and the base form then
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
