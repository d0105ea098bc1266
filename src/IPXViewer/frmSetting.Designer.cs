namespace IPXViewer
{
	partial class frmSetting
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetting));
			this.grpDispFile = new System.Windows.Forms.GroupBox();
			this.chkBmp = new System.Windows.Forms.CheckBox();
			this.chkImg = new System.Windows.Forms.CheckBox();
			this.chkTry = new System.Windows.Forms.CheckBox();
			this.grpReadMax = new System.Windows.Forms.GroupBox();
			this.numReadMax = new System.Windows.Forms.NumericUpDown();
			this.rdoReadLimited = new System.Windows.Forms.RadioButton();
			this.rdoReadNoLimit = new System.Windows.Forms.RadioButton();
			this.grpPictureSize = new System.Windows.Forms.GroupBox();
			this.rdoSizeLarge = new System.Windows.Forms.RadioButton();
			this.rdoSizeMiddle = new System.Windows.Forms.RadioButton();
			this.rdoSizeSmall = new System.Windows.Forms.RadioButton();
			this.grpDetail = new System.Windows.Forms.GroupBox();
			this.chkStretch = new System.Windows.Forms.CheckBox();
			this.chkSubDirectory = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpSizePixel = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.numSmallHeight = new System.Windows.Forms.NumericUpDown();
			this.numSmallWidth = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.numMiddleHeight = new System.Windows.Forms.NumericUpDown();
			this.numMiddleWidth = new System.Windows.Forms.NumericUpDown();
			this.numLargeHeight = new System.Windows.Forms.NumericUpDown();
			this.lblLarge = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.numLargeWidth = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.grpColor = new System.Windows.Forms.GroupBox();
			this.btnBaseColor = new System.Windows.Forms.Button();
			this.pnlBaseColor = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.btnSelectedColor = new System.Windows.Forms.Button();
			this.pnlSelectedColor = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.btnFrameColor = new System.Windows.Forms.Button();
			this.pnlFrameColor = new System.Windows.Forms.Panel();
			this.lbl = new System.Windows.Forms.Label();
			this.btnInit = new System.Windows.Forms.Button();
			this.grpDispFile.SuspendLayout();
			this.grpReadMax.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numReadMax)).BeginInit();
			this.grpPictureSize.SuspendLayout();
			this.grpDetail.SuspendLayout();
			this.grpSizePixel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numSmallHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSmallWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMiddleHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMiddleWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLargeHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLargeWidth)).BeginInit();
			this.grpColor.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpDispFile
			// 
			resources.ApplyResources(this.grpDispFile, "grpDispFile");
			this.grpDispFile.Controls.Add(this.chkBmp);
			this.grpDispFile.Controls.Add(this.chkImg);
			this.grpDispFile.Controls.Add(this.chkTry);
			this.grpDispFile.Name = "grpDispFile";
			this.grpDispFile.TabStop = false;
			// 
			// chkBmp
			// 
			resources.ApplyResources(this.chkBmp, "chkBmp");
			this.chkBmp.Name = "chkBmp";
			this.chkBmp.UseVisualStyleBackColor = true;
			// 
			// chkImg
			// 
			resources.ApplyResources(this.chkImg, "chkImg");
			this.chkImg.Name = "chkImg";
			this.chkImg.UseVisualStyleBackColor = true;
			// 
			// chkTry
			// 
			resources.ApplyResources(this.chkTry, "chkTry");
			this.chkTry.Name = "chkTry";
			this.chkTry.UseVisualStyleBackColor = true;
			// 
			// grpReadMax
			// 
			resources.ApplyResources(this.grpReadMax, "grpReadMax");
			this.grpReadMax.Controls.Add(this.numReadMax);
			this.grpReadMax.Controls.Add(this.rdoReadLimited);
			this.grpReadMax.Controls.Add(this.rdoReadNoLimit);
			this.grpReadMax.Name = "grpReadMax";
			this.grpReadMax.TabStop = false;
			// 
			// numReadMax
			// 
			resources.ApplyResources(this.numReadMax, "numReadMax");
			this.numReadMax.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numReadMax.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numReadMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numReadMax.Name = "numReadMax";
			this.numReadMax.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// rdoReadLimited
			// 
			resources.ApplyResources(this.rdoReadLimited, "rdoReadLimited");
			this.rdoReadLimited.Name = "rdoReadLimited";
			this.rdoReadLimited.TabStop = true;
			this.rdoReadLimited.UseVisualStyleBackColor = true;
			this.rdoReadLimited.CheckedChanged += new System.EventHandler(this.rdoReadLimited_CheckedChanged);
			// 
			// rdoReadNoLimit
			// 
			resources.ApplyResources(this.rdoReadNoLimit, "rdoReadNoLimit");
			this.rdoReadNoLimit.Name = "rdoReadNoLimit";
			this.rdoReadNoLimit.TabStop = true;
			this.rdoReadNoLimit.UseVisualStyleBackColor = true;
			this.rdoReadNoLimit.CheckedChanged += new System.EventHandler(this.rdoReadNoLimit_CheckedChanged);
			// 
			// grpPictureSize
			// 
			resources.ApplyResources(this.grpPictureSize, "grpPictureSize");
			this.grpPictureSize.Controls.Add(this.rdoSizeLarge);
			this.grpPictureSize.Controls.Add(this.rdoSizeMiddle);
			this.grpPictureSize.Controls.Add(this.rdoSizeSmall);
			this.grpPictureSize.Name = "grpPictureSize";
			this.grpPictureSize.TabStop = false;
			// 
			// rdoSizeLarge
			// 
			resources.ApplyResources(this.rdoSizeLarge, "rdoSizeLarge");
			this.rdoSizeLarge.Name = "rdoSizeLarge";
			this.rdoSizeLarge.TabStop = true;
			this.rdoSizeLarge.UseVisualStyleBackColor = true;
			// 
			// rdoSizeMiddle
			// 
			resources.ApplyResources(this.rdoSizeMiddle, "rdoSizeMiddle");
			this.rdoSizeMiddle.Name = "rdoSizeMiddle";
			this.rdoSizeMiddle.TabStop = true;
			this.rdoSizeMiddle.UseVisualStyleBackColor = true;
			// 
			// rdoSizeSmall
			// 
			resources.ApplyResources(this.rdoSizeSmall, "rdoSizeSmall");
			this.rdoSizeSmall.Name = "rdoSizeSmall";
			this.rdoSizeSmall.TabStop = true;
			this.rdoSizeSmall.UseVisualStyleBackColor = true;
			// 
			// grpDetail
			// 
			resources.ApplyResources(this.grpDetail, "grpDetail");
			this.grpDetail.Controls.Add(this.chkStretch);
			this.grpDetail.Controls.Add(this.chkSubDirectory);
			this.grpDetail.Name = "grpDetail";
			this.grpDetail.TabStop = false;
			// 
			// chkStretch
			// 
			resources.ApplyResources(this.chkStretch, "chkStretch");
			this.chkStretch.Name = "chkStretch";
			this.chkStretch.UseVisualStyleBackColor = true;
			// 
			// chkSubDirectory
			// 
			resources.ApplyResources(this.chkSubDirectory, "chkSubDirectory");
			this.chkSubDirectory.Name = "chkSubDirectory";
			this.chkSubDirectory.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// grpSizePixel
			// 
			resources.ApplyResources(this.grpSizePixel, "grpSizePixel");
			this.grpSizePixel.Controls.Add(this.label6);
			this.grpSizePixel.Controls.Add(this.label7);
			this.grpSizePixel.Controls.Add(this.numSmallHeight);
			this.grpSizePixel.Controls.Add(this.numSmallWidth);
			this.grpSizePixel.Controls.Add(this.label8);
			this.grpSizePixel.Controls.Add(this.label3);
			this.grpSizePixel.Controls.Add(this.label4);
			this.grpSizePixel.Controls.Add(this.numMiddleHeight);
			this.grpSizePixel.Controls.Add(this.numMiddleWidth);
			this.grpSizePixel.Controls.Add(this.numLargeHeight);
			this.grpSizePixel.Controls.Add(this.lblLarge);
			this.grpSizePixel.Controls.Add(this.label5);
			this.grpSizePixel.Controls.Add(this.label2);
			this.grpSizePixel.Controls.Add(this.numLargeWidth);
			this.grpSizePixel.Controls.Add(this.label1);
			this.grpSizePixel.Name = "grpSizePixel";
			this.grpSizePixel.TabStop = false;
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// numSmallHeight
			// 
			resources.ApplyResources(this.numSmallHeight, "numSmallHeight");
			this.numSmallHeight.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.numSmallHeight.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numSmallHeight.Name = "numSmallHeight";
			this.numSmallHeight.TabStop = false;
			this.numSmallHeight.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// numSmallWidth
			// 
			resources.ApplyResources(this.numSmallWidth, "numSmallWidth");
			this.numSmallWidth.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.numSmallWidth.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numSmallWidth.Name = "numSmallWidth";
			this.numSmallWidth.TabStop = false;
			this.numSmallWidth.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// numMiddleHeight
			// 
			resources.ApplyResources(this.numMiddleHeight, "numMiddleHeight");
			this.numMiddleHeight.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.numMiddleHeight.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numMiddleHeight.Name = "numMiddleHeight";
			this.numMiddleHeight.TabStop = false;
			this.numMiddleHeight.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// numMiddleWidth
			// 
			resources.ApplyResources(this.numMiddleWidth, "numMiddleWidth");
			this.numMiddleWidth.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.numMiddleWidth.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numMiddleWidth.Name = "numMiddleWidth";
			this.numMiddleWidth.TabStop = false;
			this.numMiddleWidth.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// numLargeHeight
			// 
			resources.ApplyResources(this.numLargeHeight, "numLargeHeight");
			this.numLargeHeight.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.numLargeHeight.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numLargeHeight.Name = "numLargeHeight";
			this.numLargeHeight.TabStop = false;
			this.numLargeHeight.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// lblLarge
			// 
			resources.ApplyResources(this.lblLarge, "lblLarge");
			this.lblLarge.Name = "lblLarge";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// numLargeWidth
			// 
			resources.ApplyResources(this.numLargeWidth, "numLargeWidth");
			this.numLargeWidth.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.numLargeWidth.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numLargeWidth.Name = "numLargeWidth";
			this.numLargeWidth.TabStop = false;
			this.numLargeWidth.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// grpColor
			// 
			resources.ApplyResources(this.grpColor, "grpColor");
			this.grpColor.Controls.Add(this.btnBaseColor);
			this.grpColor.Controls.Add(this.pnlBaseColor);
			this.grpColor.Controls.Add(this.label10);
			this.grpColor.Controls.Add(this.btnSelectedColor);
			this.grpColor.Controls.Add(this.pnlSelectedColor);
			this.grpColor.Controls.Add(this.label9);
			this.grpColor.Controls.Add(this.btnFrameColor);
			this.grpColor.Controls.Add(this.pnlFrameColor);
			this.grpColor.Controls.Add(this.lbl);
			this.grpColor.Name = "grpColor";
			this.grpColor.TabStop = false;
			// 
			// btnBaseColor
			// 
			resources.ApplyResources(this.btnBaseColor, "btnBaseColor");
			this.btnBaseColor.Name = "btnBaseColor";
			this.btnBaseColor.TabStop = false;
			this.btnBaseColor.UseVisualStyleBackColor = true;
			this.btnBaseColor.Click += new System.EventHandler(this.btnBaseColor_Click);
			// 
			// pnlBaseColor
			// 
			resources.ApplyResources(this.pnlBaseColor, "pnlBaseColor");
			this.pnlBaseColor.BackColor = System.Drawing.Color.White;
			this.pnlBaseColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlBaseColor.Name = "pnlBaseColor";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// btnSelectedColor
			// 
			resources.ApplyResources(this.btnSelectedColor, "btnSelectedColor");
			this.btnSelectedColor.Name = "btnSelectedColor";
			this.btnSelectedColor.TabStop = false;
			this.btnSelectedColor.UseVisualStyleBackColor = true;
			this.btnSelectedColor.Click += new System.EventHandler(this.btnSelectedColor_Click);
			// 
			// pnlSelectedColor
			// 
			resources.ApplyResources(this.pnlSelectedColor, "pnlSelectedColor");
			this.pnlSelectedColor.BackColor = System.Drawing.Color.White;
			this.pnlSelectedColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlSelectedColor.Name = "pnlSelectedColor";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// btnFrameColor
			// 
			resources.ApplyResources(this.btnFrameColor, "btnFrameColor");
			this.btnFrameColor.Name = "btnFrameColor";
			this.btnFrameColor.TabStop = false;
			this.btnFrameColor.UseVisualStyleBackColor = true;
			this.btnFrameColor.Click += new System.EventHandler(this.btnFrameColor_Click);
			// 
			// pnlFrameColor
			// 
			resources.ApplyResources(this.pnlFrameColor, "pnlFrameColor");
			this.pnlFrameColor.BackColor = System.Drawing.Color.White;
			this.pnlFrameColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlFrameColor.Name = "pnlFrameColor";
			// 
			// lbl
			// 
			resources.ApplyResources(this.lbl, "lbl");
			this.lbl.Name = "lbl";
			// 
			// btnInit
			// 
			resources.ApplyResources(this.btnInit, "btnInit");
			this.btnInit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btnInit.Name = "btnInit";
			this.btnInit.UseVisualStyleBackColor = false;
			this.btnInit.Click += new System.EventHandler(this.btnInit_Click);
			// 
			// frmSetting
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnInit);
			this.Controls.Add(this.grpColor);
			this.Controls.Add(this.grpSizePixel);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grpDetail);
			this.Controls.Add(this.grpPictureSize);
			this.Controls.Add(this.grpReadMax);
			this.Controls.Add(this.grpDispFile);
			this.MaximizeBox = false;
			this.Name = "frmSetting";
			this.Load += new System.EventHandler(this.frmSetting_Load);
			this.grpDispFile.ResumeLayout(false);
			this.grpDispFile.PerformLayout();
			this.grpReadMax.ResumeLayout(false);
			this.grpReadMax.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numReadMax)).EndInit();
			this.grpPictureSize.ResumeLayout(false);
			this.grpPictureSize.PerformLayout();
			this.grpDetail.ResumeLayout(false);
			this.grpDetail.PerformLayout();
			this.grpSizePixel.ResumeLayout(false);
			this.grpSizePixel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numSmallHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSmallWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMiddleHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMiddleWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLargeHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLargeWidth)).EndInit();
			this.grpColor.ResumeLayout(false);
			this.grpColor.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox grpDispFile;
		private System.Windows.Forms.CheckBox chkBmp;
		private System.Windows.Forms.CheckBox chkImg;
		private System.Windows.Forms.CheckBox chkTry;
		private System.Windows.Forms.GroupBox grpReadMax;
		private System.Windows.Forms.RadioButton rdoReadNoLimit;
		private System.Windows.Forms.GroupBox grpPictureSize;
		private System.Windows.Forms.RadioButton rdoSizeLarge;
		private System.Windows.Forms.RadioButton rdoSizeMiddle;
		private System.Windows.Forms.RadioButton rdoSizeSmall;
		private System.Windows.Forms.GroupBox grpDetail;
		private System.Windows.Forms.CheckBox chkSubDirectory;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton rdoReadLimited;
		private System.Windows.Forms.NumericUpDown numReadMax;
		private System.Windows.Forms.GroupBox grpSizePixel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numLargeHeight;
		private System.Windows.Forms.NumericUpDown numLargeWidth;
		private System.Windows.Forms.Label lblLarge;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown numSmallHeight;
		private System.Windows.Forms.NumericUpDown numSmallWidth;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numMiddleHeight;
		private System.Windows.Forms.NumericUpDown numMiddleWidth;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chkStretch;
		private System.Windows.Forms.GroupBox grpColor;
		private System.Windows.Forms.Button btnSelectedColor;
		private System.Windows.Forms.Panel pnlSelectedColor;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button btnFrameColor;
		private System.Windows.Forms.Panel pnlFrameColor;
		private System.Windows.Forms.Label lbl;
		private System.Windows.Forms.Button btnBaseColor;
		private System.Windows.Forms.Panel pnlBaseColor;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnInit;
	}
}
