/*
 * Charts how many devices in the main form's device list belong to each group, and how many of
 * those are online. Load reads the parent's listView_DeviceList, taking column 7 as the group name
 * and treating a non-empty column 1 as online. It builds three parallel lists indexed by group,
 * appends a Total entry, and plots them as three series: group total, online, and not online.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ACtool
{
    public class Group_State : Form
    {
        /// <summary>
        /// Must be supplied through the constructor, because Load reads its device list.
        /// </summary>
        private MainForm parent;

        private System.Windows.Forms.DataVisualization.Charting.Chart chart_group;

        private System.ComponentModel.IContainer components = null;

        public Group_State(MainForm parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        private void Group_State_Load(object sender, EventArgs e)
        {
            this.Text = "Group State{组状态".Split('{')[MainForm.Languages_type];

            //先遍历出已知的所有组
            List<string> group_list = new List<string>();
            // Index 0 of the three parallel lists is kept for devices whose group column is empty.
            // Every group name added also gets a zero in group_count and group_onlinecount, so the
            // indexes stay aligned.
            group_list.Add("No group");
            List<int> group_count = new List<int>();
            group_count.Add(0);
            List<int> group_onlinecount = new List<int>();
            group_onlinecount.Add(0);

            for (int i=0;i< parent.listView_DeviceList.Items.Count; i++)
            {
                // Collects each distinct non-empty group name in first-seen order. A device whose
                // group reads "No group" is caught by Contains and counted at index 0 along with
                // ungrouped devices.
                if(parent.listView_DeviceList.Items[i].SubItems[7].Text != "" && !group_list.Contains(parent.listView_DeviceList.Items[i].SubItems[7].Text))
                {
                    group_list.Add(parent.listView_DeviceList.Items[i].SubItems[7].Text);
                    group_count.Add(0);
                    group_onlinecount.Add(0);
                }
            }

            // Counts online devices across every group, ungrouped ones included, and becomes the
            // online value of the Total entry.
            int TotalNumberofDevicesInGroup = 0;

            //然后进行统计
            for (int i = 0; i < parent.listView_DeviceList.Items.Count; i++)
            {
                for (int j = 0; j < group_list.Count; j++)
                {
                    // This test does not depend on j, so an ungrouped device is tallied at index 0
                    // on the first pass and the inner loop breaks.
                    if(parent.listView_DeviceList.Items[i].SubItems[7].Text == "")
                    {
                        group_count[0] += 1;

                        if(parent.listView_DeviceList.Items[i].SubItems[1].Text != "")
                        {
                            group_onlinecount[0] += 1;
                            TotalNumberofDevicesInGroup++;
                        }
                        break;
                    }

                    if (group_list[j] == parent.listView_DeviceList.Items[i].SubItems[7].Text)
                    {
                        group_count[j] += 1;

                        if (parent.listView_DeviceList.Items[i].SubItems[1].Text != "")
                        {
                            group_onlinecount[j] += 1;
                            TotalNumberofDevicesInGroup++;
                        }

                        break;
                    }
                }
            }

            // Example: devices (G1, online), (empty, offline) and (G1, offline) give No group 1
            // total and 0 online, G1 2 and 1, Total 3 and 1, so the not-online values plotted are
            // 1, 1 and 2.
            group_list.Add("Total");
            group_count.Add(parent.listView_DeviceList.Items.Count);
            group_onlinecount.Add(TotalNumberofDevicesInGroup);

            // Series 0, 1 and 2 are the three created in InitializeComponent, in that order;
            // renaming them sets the legend text.
            this.chart_group.Series[0].Name = "Group Total";
            this.chart_group.Series[0].Color = System.Drawing.Color.Blue;
            this.chart_group.Series[1].Name = "Online";
            this.chart_group.Series[1].Color = System.Drawing.Color.Green;
            this.chart_group.Series[2].Name = "Not online";
            this.chart_group.Series[2].Color = System.Drawing.Color.Red;

            for (int i = 0; i < group_list.Count; i++)
            {
                this.chart_group.Series[0].Points.AddXY(group_list[i], group_count[i]);
                this.chart_group.Series[1].Points.AddXY(group_list[i], group_onlinecount[i]);
                this.chart_group.Series[2].Points.AddXY(group_list[i], group_count[i] - group_onlinecount[i]);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.chart_group = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.chart_group)).BeginInit();
            this.SuspendLayout();
            // 
            // chart_group
            // 
            chartArea1.Name = "ChartArea1";
            this.chart_group.ChartAreas.Add(chartArea1);
            this.chart_group.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.Name = "Legend1";
            this.chart_group.Legends.Add(legend1);
            this.chart_group.Location = new System.Drawing.Point(0, 0);
            this.chart_group.Name = "chart_group";
            series1.ChartArea = "ChartArea1";
            series1.IsValueShownAsLabel = true;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series2.ChartArea = "ChartArea1";
            series2.IsValueShownAsLabel = true;
            series2.Legend = "Legend1";
            series2.Name = "Series2";
            series3.ChartArea = "ChartArea1";
            series3.IsValueShownAsLabel = true;
            series3.Legend = "Legend1";
            series3.Name = "Series3";
            this.chart_group.Series.Add(series1);
            this.chart_group.Series.Add(series2);
            this.chart_group.Series.Add(series3);
            this.chart_group.Size = new System.Drawing.Size(947, 386);
            this.chart_group.TabIndex = 1;
            this.chart_group.Text = "chart1";
            // 
            // Group_State
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(947, 386);
            this.Controls.Add(this.chart_group);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Group_State";
            this.Text = "Group State";
            this.Load += new System.EventHandler(this.Group_State_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart_group)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
