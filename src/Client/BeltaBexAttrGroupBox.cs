/*
 * Shows one thermal temperature measurement inside a group box: a scene image, the temperature
 * value, the over- and under-temperature flags and a local timestamp. The constructor builds the
 * child controls, keeps the data and creates a detail form. initData then copies the data into the
 * controls, turns the temperature labels red when the over-temperature flag is "TRUE", and passes
 * the same data to the detail form. Clicking the image opens that form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BeltaBex.Client
{
    public class BeltaBexAttrGroupBox : GroupBox
    {
        private System.Windows.Forms.PictureBox recognitionPtb;
        private System.Windows.Forms.Label tempValLbl;
        private System.Windows.Forms.Label highTempLbl;
        private System.Windows.Forms.Label lowTempLbl;
        private System.Windows.Forms.Label timeLbl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Created once in the constructor and reused for every click. This box owns it and
        /// releases it in Dispose.
        /// </summary>
        BeltaBexAttrForm _attrForm;
        PluginIntenalData.ThermalMeasureTemperatureData _attrData = new PluginIntenalData.ThermalMeasureTemperatureData();

        public BeltaBexAttrGroupBox(PluginIntenalData.ThermalMeasureTemperatureData data)
	    {
            InitializeComponent();

            _attrData = data;
            _attrForm = new BeltaBexAttrForm();
        }

        /// <summary>
        /// Labels keep their designer placeholder text until this runs. Red colors are only ever
        /// set here, never reset.
        /// </summary>
        public void initData()
        {
            lowTempLbl.Text = _attrData.IsUnderTemp;
            highTempLbl.Text = _attrData.IsOverTemp;
            tempValLbl.Text = _attrData.HighTemp;
            timeLbl.Text = _attrData.time.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
            recognitionPtb.Image = _attrData.sceneImage;

            // Case-sensitive exact match, so "true" or "True" keeps the default gray.
            if (_attrData.IsOverTemp == "TRUE")
            {
                tempValLbl.ForeColor = Color.Red;
                highTempLbl.ForeColor = Color.Red;
                label1.ForeColor = Color.Red;
                label2.ForeColor = Color.Red;
            }

            _attrForm.initData(_attrData);
        }

        public void InitializeComponent()
        {
            this.recognitionPtb = new System.Windows.Forms.PictureBox();
            this.tempValLbl = new System.Windows.Forms.Label();
            this.highTempLbl = new System.Windows.Forms.Label();
            this.lowTempLbl = new System.Windows.Forms.Label();
            this.timeLbl = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            // 
            // recognitionPtb
            // 
            this.recognitionPtb.Location = new System.Drawing.Point(2, 10);
            this.recognitionPtb.Name = "recognitionPtb";
            this.recognitionPtb.Size = new System.Drawing.Size(108, 147);
            this.recognitionPtb.TabIndex = 0;
            this.recognitionPtb.TabStop = false;
            this.recognitionPtb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.recognitionPtb.Click += new System.EventHandler(this.recognitionPtb_Click);
            // 
            // highTempLbl
            // 
            this.highTempLbl.AutoSize = true;
            this.highTempLbl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.highTempLbl.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.highTempLbl.Location = new System.Drawing.Point(203, 44);
            this.highTempLbl.Name = "highTempLbl";
            this.highTempLbl.Size = new System.Drawing.Size(37, 15);
            this.highTempLbl.TabIndex = 1;
            this.highTempLbl.Text = "FALSE";
            this.highTempLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tempValLbl
            // 
            this.tempValLbl.AutoSize = true;
            this.tempValLbl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tempValLbl.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.tempValLbl.Location = new System.Drawing.Point(203, 17);
            this.tempValLbl.Name = "tempValLbl";
            this.tempValLbl.Size = new System.Drawing.Size(35, 15);
            this.tempValLbl.TabIndex = 1;
            this.tempValLbl.Text = "37°C";
            this.tempValLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timeLbl
            // 
            this.timeLbl.AutoSize = true;
            this.timeLbl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeLbl.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.timeLbl.Location = new System.Drawing.Point(117, 143);
            this.timeLbl.Name = "timeLbl";
            this.timeLbl.Size = new System.Drawing.Size(69, 15);
            this.timeLbl.TabIndex = 1;
            this.timeLbl.Text = "2019/08/19";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label2.Location = new System.Drawing.Point(117, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "High Temp: ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Location = new System.Drawing.Point(117, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Temperature:";

            this.Controls.Add(tempValLbl);
            this.Controls.Add(highTempLbl);
            this.Controls.Add(timeLbl);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(recognitionPtb);


            // 
            // BeltaBexAttrGroupBox
            // 
            this.Dock = System.Windows.Forms.DockStyle.Top;
            this.Name = "this";
            this.Size = new System.Drawing.Size(260, 175);
            this.TabIndex = 10;
            this.TabStop = false;
            this.AutoSize = true;
            this.Anchor = AnchorStyles.Top | AnchorStyles.Left;
		}

        /// <summary>
        /// Blocks until the detail form closes. A form shown with ShowDialog is not disposed on
        /// close, so the same instance can open again.
        /// </summary>
        void recognitionPtb_Click(System.Object sender, System.EventArgs e)
        {
            _attrForm.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _attrForm.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
