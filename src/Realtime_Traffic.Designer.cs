namespace ACtool
{
    partial class Realtime_Traffic
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.chart_RX = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chart_TX = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label_RxTotal = new System.Windows.Forms.Label();
            this.label_Rx = new System.Windows.Forms.Label();
            this.label_Rx_Total = new System.Windows.Forms.Label();
            this.label_RxMAX = new System.Windows.Forms.Label();
            this.label_RxAverage = new System.Windows.Forms.Label();
            this.label_TxTotal = new System.Windows.Forms.Label();
            this.label_Tx = new System.Windows.Forms.Label();
            this.label_Tx_Total = new System.Windows.Forms.Label();
            this.label_TxMAX = new System.Windows.Forms.Label();
            this.label_TxAverage = new System.Windows.Forms.Label();
            this.textBox_RXTX_data = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label_timer = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.chart_RX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_TX)).BeginInit();
            this.SuspendLayout();
            // 
            // chart_RX
            // 
            chartArea1.Name = "ChartArea1";
            this.chart_RX.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart_RX.Legends.Add(legend1);
            this.chart_RX.Location = new System.Drawing.Point(0, 0);
            this.chart_RX.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chart_RX.Name = "chart_RX";
            this.chart_RX.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Pastel;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.IsXValueIndexed = true;
            series1.Legend = "Legend1";
            series1.Name = "RX";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            this.chart_RX.Series.Add(series1);
            this.chart_RX.Size = new System.Drawing.Size(880, 200);
            this.chart_RX.TabIndex = 2;
            this.chart_RX.Text = "chart_RX";
            this.chart_RX.DoubleClick += new System.EventHandler(this.chart_RX_DoubleClick);
            // 
            // chart_TX
            // 
            chartArea2.Name = "ChartArea1";
            this.chart_TX.ChartAreas.Add(chartArea2);
            legend2.Name = "Legend1";
            this.chart_TX.Legends.Add(legend2);
            this.chart_TX.Location = new System.Drawing.Point(0, 195);
            this.chart_TX.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chart_TX.Name = "chart_TX";
            this.chart_TX.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Pastel;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.IsXValueIndexed = true;
            series2.Legend = "Legend1";
            series2.Name = "TX";
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            this.chart_TX.Series.Add(series2);
            this.chart_TX.Size = new System.Drawing.Size(880, 200);
            this.chart_TX.TabIndex = 30;
            this.chart_TX.Text = "chart_TX";
            this.chart_TX.DoubleClick += new System.EventHandler(this.chart_TX_DoubleClick);
            // 
            // label_RxTotal
            // 
            this.label_RxTotal.AutoSize = true;
            this.label_RxTotal.Location = new System.Drawing.Point(775, 35);
            this.label_RxTotal.Name = "label_RxTotal";
            this.label_RxTotal.Size = new System.Drawing.Size(62, 14);
            this.label_RxTotal.TabIndex = 31;
            this.label_RxTotal.Text = "Rx Total:";
            // 
            // label_Rx
            // 
            this.label_Rx.AutoSize = true;
            this.label_Rx.ForeColor = System.Drawing.Color.Lime;
            this.label_Rx.Location = new System.Drawing.Point(775, 65);
            this.label_Rx.Name = "label_Rx";
            this.label_Rx.Size = new System.Drawing.Size(27, 14);
            this.label_Rx.TabIndex = 32;
            this.label_Rx.Text = "Rx:";
            // 
            // label_Rx_Total
            // 
            this.label_Rx_Total.AutoSize = true;
            this.label_Rx_Total.Location = new System.Drawing.Point(775, 100);
            this.label_Rx_Total.Name = "label_Rx_Total";
            this.label_Rx_Total.Size = new System.Drawing.Size(43, 14);
            this.label_Rx_Total.TabIndex = 34;
            this.label_Rx_Total.Text = "Total:";
            // 
            // label_RxMAX
            // 
            this.label_RxMAX.AutoSize = true;
            this.label_RxMAX.Location = new System.Drawing.Point(775, 125);
            this.label_RxMAX.Name = "label_RxMAX";
            this.label_RxMAX.Size = new System.Drawing.Size(38, 14);
            this.label_RxMAX.TabIndex = 35;
            this.label_RxMAX.Text = "MAX:";
            // 
            // label_RxAverage
            // 
            this.label_RxAverage.AutoSize = true;
            this.label_RxAverage.Location = new System.Drawing.Point(775, 160);
            this.label_RxAverage.Name = "label_RxAverage";
            this.label_RxAverage.Size = new System.Drawing.Size(64, 14);
            this.label_RxAverage.TabIndex = 36;
            this.label_RxAverage.Text = "Average:";
            this.label_RxAverage.Visible = false;
            // 
            // label_TxTotal
            // 
            this.label_TxTotal.AutoSize = true;
            this.label_TxTotal.Location = new System.Drawing.Point(775, 225);
            this.label_TxTotal.Name = "label_TxTotal";
            this.label_TxTotal.Size = new System.Drawing.Size(61, 14);
            this.label_TxTotal.TabIndex = 37;
            this.label_TxTotal.Text = "Tx Total:";
            // 
            // label_Tx
            // 
            this.label_Tx.AutoSize = true;
            this.label_Tx.ForeColor = System.Drawing.Color.Blue;
            this.label_Tx.Location = new System.Drawing.Point(775, 255);
            this.label_Tx.Name = "label_Tx";
            this.label_Tx.Size = new System.Drawing.Size(26, 14);
            this.label_Tx.TabIndex = 38;
            this.label_Tx.Text = "Tx:";
            // 
            // label_Tx_Total
            // 
            this.label_Tx_Total.AutoSize = true;
            this.label_Tx_Total.Location = new System.Drawing.Point(775, 290);
            this.label_Tx_Total.Name = "label_Tx_Total";
            this.label_Tx_Total.Size = new System.Drawing.Size(43, 14);
            this.label_Tx_Total.TabIndex = 39;
            this.label_Tx_Total.Text = "Total:";
            // 
            // label_TxMAX
            // 
            this.label_TxMAX.AutoSize = true;
            this.label_TxMAX.Location = new System.Drawing.Point(775, 315);
            this.label_TxMAX.Name = "label_TxMAX";
            this.label_TxMAX.Size = new System.Drawing.Size(38, 14);
            this.label_TxMAX.TabIndex = 40;
            this.label_TxMAX.Text = "MAX:";
            // 
            // label_TxAverage
            // 
            this.label_TxAverage.AutoSize = true;
            this.label_TxAverage.Location = new System.Drawing.Point(775, 350);
            this.label_TxAverage.Name = "label_TxAverage";
            this.label_TxAverage.Size = new System.Drawing.Size(64, 14);
            this.label_TxAverage.TabIndex = 41;
            this.label_TxAverage.Text = "Average:";
            this.label_TxAverage.Visible = false;
            // 
            // textBox_RXTX_data
            // 
            this.textBox_RXTX_data.Location = new System.Drawing.Point(0, 397);
            this.textBox_RXTX_data.Multiline = true;
            this.textBox_RXTX_data.Name = "textBox_RXTX_data";
            this.textBox_RXTX_data.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_RXTX_data.Size = new System.Drawing.Size(980, 108);
            this.textBox_RXTX_data.TabIndex = 29;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label_timer
            // 
            this.label_timer.AutoSize = true;
            this.label_timer.Location = new System.Drawing.Point(931, 425);
            this.label_timer.Name = "label_timer";
            this.label_timer.Size = new System.Drawing.Size(15, 14);
            this.label_timer.TabIndex = 42;
            this.label_timer.Text = "0";
            // 
            // Realtime_Traffic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(980, 517);
            this.Controls.Add(this.label_timer);
            this.Controls.Add(this.textBox_RXTX_data);
            this.Controls.Add(this.label_TxAverage);
            this.Controls.Add(this.label_TxMAX);
            this.Controls.Add(this.label_Tx_Total);
            this.Controls.Add(this.label_Tx);
            this.Controls.Add(this.label_TxTotal);
            this.Controls.Add(this.label_RxAverage);
            this.Controls.Add(this.label_RxMAX);
            this.Controls.Add(this.label_Rx_Total);
            this.Controls.Add(this.label_Rx);
            this.Controls.Add(this.label_RxTotal);
            this.Controls.Add(this.chart_TX);
            this.Controls.Add(this.chart_RX);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.Name = "Realtime_Traffic";
            this.Text = "Realtime Traffic";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Realtime_Traffic_FormClosing);
            this.Load += new System.EventHandler(this.Realtime_Traffic_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart_RX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_TX)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataVisualization.Charting.Chart chart_RX;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_TX;
        private System.Windows.Forms.Label label_RxTotal;
        private System.Windows.Forms.Label label_Rx;
        private System.Windows.Forms.Label label_Rx_Total;
        private System.Windows.Forms.Label label_RxMAX;
        private System.Windows.Forms.Label label_RxAverage;
        private System.Windows.Forms.Label label_TxTotal;
        private System.Windows.Forms.Label label_Tx;
        private System.Windows.Forms.Label label_Tx_Total;
        private System.Windows.Forms.Label label_TxMAX;
        private System.Windows.Forms.Label label_TxAverage;
        public System.Windows.Forms.TextBox textBox_RXTX_data;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label_timer;
    }
}
