/*
 * Shows a dialog for editing a frmMain.Settings object that the constructor receives. On Load,
 * LoadSetting copies every field into the check boxes, radio buttons, number boxes and color
 * panels. The OK button calls SaveSetting, which first works out whether thumbnails must be
 * reloaded and then writes the control values back into the same object. Setting returns that
 * object and IsReload reports the reload flag. The color buttons and the reset button change only
 * the controls, so nothing reaches the settings object until OK is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IPXViewer
{
	public partial class frmSetting : Form
	{
		/// <summary>
		/// Read by LoadSetting, overwritten by SaveSetting and handed back through Setting.
		/// </summary>
		private frmMain.Settings musrSetting;
		/// <summary>
		/// Starts false and is set to true only in SaveSetting; nothing clears it again during the
		/// form's life.
		/// </summary>
		private bool mIsReload = false;

		public frmSetting(frmMain.Settings usrSetting)
		{
			InitializeComponent();

			this.musrSetting = usrSetting;
		}

		/// <summary>
		/// 設定
		/// </summary>
		public frmMain.Settings Setting
		{
			get { return musrSetting; }
		}

		/// <summary>
		/// 再読み込みが必要か？
		/// </summary>
		public bool IsReload
		{
			// True once an OK changed the chosen thumbnail size or any of the six pixel
			// dimensions; color and other edits leave it false.
			get { return mIsReload; }
		}

		/// <summary>
		/// フォームのロード時
		/// </summary>
		private void frmSetting_Load(object sender, EventArgs e)
		{
			this.LoadSetting();
		}

		/// <summary>
		/// OKボタンを押したとき
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			this.SaveSetting();
		}

		/// <summary>
		///「読み込み数無制限」を選択した時
		/// </summary>
		private void rdoReadNoLimit_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio buttons raise CheckedChanged when one is chosen, so only the newly
			// checked one acts, which keeps the number box in step with the selection.
			RadioButton objSender = (RadioButton)sender;

			if (objSender.Checked)
			{
				this.numReadMax.Enabled = false;
			}
		}

		/// <summary>
		///「読み込み数制限」を選択した時
		/// </summary>
		private void rdoReadLimited_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton objSender = (RadioButton)sender;

			if (objSender.Checked)
			{
				this.numReadMax.Enabled = true;
			}
		}

		/// <summary>
		/// 設定を読み込む
		/// </summary>
		private void LoadSetting()
		{
			// 表示対象
			if (musrSetting.blnDispTry)
			{
				this.chkTry.Checked = true;
			}
			else
			{
				this.chkTry.Checked = false;
			}
			if (musrSetting.blnDispImg)
			{
				this.chkImg.Checked = true;
			}
			else
			{
				this.chkImg.Checked = false;
			}
			if (musrSetting.blnDispBmp)
			{
				this.chkBmp.Checked = true;
			}
			else
			{
				this.chkBmp.Checked = false;
			}

			// 縮小画像のサイズ
			switch (musrSetting.enmNewSize)
			{
				// If enmNewSize matches no case, no size button is checked, and SaveSetting then
				// leaves enmNewSize and the reload flag unchanged.
				case frmMain.Settings.PictureSize.Small:
					this.rdoSizeSmall.Checked = true;
					break;
				case frmMain.Settings.PictureSize.Middle:
					this.rdoSizeMiddle.Checked = true;
					break;
				case frmMain.Settings.PictureSize.Large:
					this.rdoSizeLarge.Checked = true;
					break;
			}

			// 読み込み数
			if (musrSetting.blnReadLimit)
			{
				this.rdoReadLimited.Checked = true;
			}
			else
			{
				this.rdoReadNoLimit.Checked = true;
			}
			// intReadLimit must lie in the designer range 1–1000, because NumericUpDown throws
			// ArgumentOutOfRangeException for values outside Minimum and Maximum.
			this.numReadMax.Value = musrSetting.intReadLimit;

			// 詳細設定
			if (musrSetting.blnAllDirectory)
			{
				this.chkSubDirectory.Checked = true;
			}
			else
			{
				this.chkSubDirectory.Checked = false;
			}
			if (musrSetting.blnIsStretch)
			{
				this.chkStretch.Checked = true;
			}
			else
			{
				this.chkStretch.Checked = false;
			}

			// 画像サイズをピクセルで指定
			numLargeWidth.Value = musrSetting.sizLargeNew.Width;
			// All six stored dimensions must lie within the designer range 20–500 for the same
			// reason.
			numLargeHeight.Value = musrSetting.sizLargeNew.Height;
			numMiddleWidth.Value = musrSetting.sizMiddleNew.Width;
			numMiddleHeight.Value = musrSetting.sizMiddleNew.Height;
			numSmallWidth.Value = musrSetting.sizSmallNew.Width;
			numSmallHeight.Value = musrSetting.sizSmallNew.Height;

			// 表示色
			pnlFrameColor.BackColor = musrSetting.FrameNormal;
			pnlSelectedColor.BackColor = musrSetting.FrameSelected;
			pnlBaseColor.BackColor = musrSetting.BaseBackGround;
		}

		/// <summary>
		/// 設定を保存する
		/// </summary>
		private void SaveSetting()
		{
			// 設定を変更したか？
			if ((rdoSizeSmall.Checked && musrSetting.enmNewSize != frmMain.Settings.PictureSize.Small) ||
				(rdoSizeMiddle.Checked && musrSetting.enmNewSize != frmMain.Settings.PictureSize.Middle) ||
				(rdoSizeLarge.Checked && musrSetting.enmNewSize != frmMain.Settings.PictureSize.Large))
			{
				// 「画像の縮小サイズ」を変更した場合、
				// すべて再読み込みする必要あり。
				this.mIsReload = true;
			}
			// These checks must run before the write-back below, because they compare the stored
			// values with the controls; once the controls are copied in, every comparison would be
			// equal.
			if (musrSetting.sizLargeNew.Width != (int)numLargeWidth.Value ||
				musrSetting.sizLargeNew.Height != (int)numLargeHeight.Value ||
				musrSetting.sizMiddleNew.Width != (int)numMiddleWidth.Value ||
				musrSetting.sizMiddleNew.Height != (int)numMiddleHeight.Value ||
				musrSetting.sizSmallNew.Width != (int)numSmallWidth.Value ||
				musrSetting.sizSmallNew.Height != (int)numSmallHeight.Value)
			{
				// 「画像の縮小サイズをピクセルで指定」を変更した場合、
				// すべて再読み込みする必要あり
				this.mIsReload = true;
			}

			// 対象とする表示
			if (this.chkTry.Checked)
			{
				musrSetting.blnDispTry = true;
			}
			else
			{
				musrSetting.blnDispTry = false;
			}
			if (this.chkImg.Checked)
			{
				musrSetting.blnDispImg = true;
			}
			else
			{
				musrSetting.blnDispImg = false;
			}
			if (this.chkBmp.Checked)
			{
				musrSetting.blnDispBmp = true;
			}
			else
			{
				musrSetting.blnDispBmp = false;
			}

			// 縮小画像のサイズ
			if (this.rdoSizeSmall.Checked)
			{
				musrSetting.enmNewSize = frmMain.Settings.PictureSize.Small;
			}
			else if (this.rdoSizeMiddle.Checked)
			{
				musrSetting.enmNewSize = frmMain.Settings.PictureSize.Middle;
			}
			else if (this.rdoSizeLarge.Checked)
			{
				musrSetting.enmNewSize = frmMain.Settings.PictureSize.Large;
			}

			// 読み込み数
			if (this.rdoReadLimited.Checked)
			{
				musrSetting.blnReadLimit = true;
				// The limit count is stored only in limited mode; choosing no limit keeps the
				// previous count in intReadLimit.
				musrSetting.intReadLimit = (int)numReadMax.Value;
			}
			else
			{
				musrSetting.blnReadLimit = false;
			}

			// 詳細設定
			if (this.chkSubDirectory.Checked)
			{
				musrSetting.blnAllDirectory = true;
			}
			else
			{
				musrSetting.blnAllDirectory = false;
			}
			if (this.chkStretch.Checked)
			{
				musrSetting.blnIsStretch = true;
			}
			else
			{
				musrSetting.blnIsStretch = false;
			}

			// 画像サイズをピクセルで指定
			musrSetting.sizLargeNew.Width = (int)numLargeWidth.Value;
			musrSetting.sizLargeNew.Height = (int)numLargeHeight.Value;
			musrSetting.sizMiddleNew.Width = (int)numMiddleWidth.Value;
			musrSetting.sizMiddleNew.Height = (int)numMiddleHeight.Value;
			musrSetting.sizSmallNew.Width = (int)numSmallWidth.Value;
			musrSetting.sizSmallNew.Height = (int)numSmallHeight.Value;

			// 表示色
			musrSetting.FrameNormal = pnlFrameColor.BackColor;
			musrSetting.FrameSelected = pnlSelectedColor.BackColor;
			musrSetting.BaseBackGround = pnlBaseColor.BackColor;

			// 派生の色
			musrSetting.FrameSelectedLight = GetLightColor(pnlSelectedColor.BackColor);
		}

		/// <summary>
		/// 選択中のアイテムの背景色
		/// </summary>
		/// <param name="clrOrg">ベースになる色</param>
		/// <returns>派生の色</returns>
		private Color GetLightColor(Color clrOrg)
		{
			// Builds FrameSelectedLight at save time by adding 30 to each channel and capping it
			// at 255. For example, (200, 240, 250) becomes (230, 255, 255).
			int intR = clrOrg.R;
			int intG = clrOrg.G;
			int intB = clrOrg.B;

			int intDiff = 30;

			intR = Math.Min(intR + intDiff, 255);
			intG = Math.Min(intG + intDiff, 255);
			intB = Math.Min(intB + intDiff, 255);

			// The three-argument FromArgb gives an opaque color, so any alpha in the source is
			// dropped.
			return Color.FromArgb(intR, intG, intB);
		}

		/// <summary>
		/// 枠線の色を選択する
		/// </summary>
		private void btnFrameColor_Click(object sender, EventArgs e)
		{
			this.SelectColor(ref pnlFrameColor);
		}

		/// <summary>
		/// 選択された項目の背景色を選択する
		/// </summary>
		private void btnSelectedColor_Click(object sender, EventArgs e)
		{
			this.SelectColor(ref pnlSelectedColor);
		}

		/// <summary>
		/// 表示領域の背景色を選択する
		/// </summary>
		private void btnBaseColor_Click(object sender, EventArgs e)
		{
			this.SelectColor(ref pnlBaseColor);
		}

		/// <summary>
		/// 色を選択する
		/// </summary>
		/// <param name="pnl">色を反映する対象のパネル。</param>
		private void SelectColor(ref Panel pnl)
		{
			// 色の選択
			ColorDialog cdgSelectColor = new ColorDialog();
			// The dialog opens on the panel's current color, and the panel changes only on OK. The
			// panel's BackColor is the only place the choice is held until SaveSetting copies it.
			cdgSelectColor.Color = pnl.BackColor;
			cdgSelectColor.AllowFullOpen = true;
			cdgSelectColor.FullOpen = true;
			cdgSelectColor.AnyColor = true;
			cdgSelectColor.SolidColorOnly = true;
			cdgSelectColor.ShowHelp = true;
			if (cdgSelectColor.ShowDialog() == DialogResult.OK)
			{
				pnl.BackColor = cdgSelectColor.Color;
			}
			cdgSelectColor.Dispose();
		}

		/// <summary>
		/// 設定をデフォルトに戻す
		/// </summary>
		private void btnInit_Click(object sender, EventArgs e)
		{
			// 確認
			if (MessageBox.Show(frmMain.TextString.MesQesInitSetting, "IPX Viewer", MessageBoxButtons.OKCancel)
				!= DialogResult.OK)
			{
				return;
			}

			// Resets the controls only; pressing Cancel on the settings form afterwards keeps the
			// stored settings as they were.
			this.InitSetting();
		}

		/// <summary>
		/// 設定を初期化する。
		/// </summary>
		private void InitSetting()
		{
			// 表示対象
			chkTry.Checked = true;
			chkImg.Checked = true;
			chkBmp.Checked = true;

			// 縮小画像のサイズ
			rdoSizeMiddle.Checked = true;

			// 読み込み数
			rdoReadNoLimit.Checked = true;
			// Checking rdoReadNoLimit just before this has already disabled numReadMax through its
			// handler; 25 stays ready for when a limit is chosen again and lies within 1–1000.
			numReadMax.Value = 25;

			// 詳細設定
			chkSubDirectory.Checked = false;
			chkStretch.Checked = false;

			// 画像サイズをピクセルで指定
			numLargeWidth.Value = 240;
			// Each default pair lies within the 20–500 range of its number box, and each middle
			// size is half of its large size.
			numLargeHeight.Value = 180;
			numMiddleWidth.Value = 120;
			numMiddleHeight.Value = 90;
			numSmallWidth.Value = 80;
			numSmallHeight.Value = 60;

			// 表示色
			pnlBaseColor.BackColor = Color.White;
			// These defaults reach the settings, including the derived light selection color, only
			// through SaveSetting.
			pnlFrameColor.BackColor = Color.LightCyan;
			pnlSelectedColor.BackColor = Color.Bisque;
		}
	}
}
