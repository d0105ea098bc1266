/*
 * Loads radiographic image files (.try raw data with .trf text, .img raw data with .inf text, or
 * plain .bmp) from folders, dropped files or command-line paths and shows each as a thumbnail
 * frame in a scrolling panel. A BackgroundWorker runs the load: the worker thread lists the files,
 * reads each text file and raw pixels, and builds a thumbnail. It marshals control creation and
 * list updates back to the UI thread through Invoke, so mlstFileInfo is only changed on the UI
 * thread. Clicking a frame selects it and fills the info grid, and Shift adds to a
 * multi-selection. For .try files the print fields can be edited and written back to the .trf
 * file, and the selected images can be printed two per page with a cropped, scaled image. Settings
 * are kept in the application settings store, and print titles come from an INI file next to the
 * executable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Drawing.Printing;



namespace IPXViewer
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Gap in pixels that ResizeControls leaves around the split container, on all sides, below
        /// the menu strip and above the status strip.
        /// </summary>
        private int mintBaseControlMargin = 12;                          // ベースコントロールの下地用
        /// <summary>
        /// SetInfoText paints the value cells of the editable print rows with this colour, which it
        /// does only for .try files.
        /// </summary>
        private Color mclrWriteEnabled = Color.LightYellow;              // 書き込み可能セルの背景色
        /// <summary>
        /// The print rows get this colour when they are locked, which happens for any file that is
        /// not .try.
        /// </summary>
        private Color mclrWriteNoEnabled = Color.LightGray;              // 書き込み不可能セルの背景色
        /// <summary>
        /// Size of the printed image in millimetres. CutPrintBitmap divides it by millimetres per
        /// pixel to get the crop size in pixels, and CreatePrintPageHalf draws it with the page
        /// unit set to millimetres.
        /// </summary>
        private Size msizPrintBmp = new Size(120,80);

        //ツールバー関係
        private TextString mclsText = null;

        //設定
        private Settings mclsSetting = null;

        // ファイル情報
        private List<FileInfo> mlstFileInfo = null;
        /// <summary>
        /// Index into mlstFileInfo of the frame clicked last, or -1 when nothing is selected. Clear
        /// and ClearFileInfo reset it to -1.
        /// </summary>
        private int mintSelectedIndex = 0;
        /// <summary>
        /// Indexes of all selected frames, in the order they were clicked. Print and preview walk
        /// it two entries per page. SelectFrame does not check whether an index is already in the
        /// list.
        /// </summary>
        private List<int> mlstSelectIndex = null;

        //読込中監視
        private bool mIsLoading = false;
        /// <summary>
        /// Paths from the last load request, kept so btnReload_Click and a settings change can
        /// start the same load again.
        /// </summary>
        private List<string> mlstFolderPath = null;

        /// <summary>
        /// 1-based number of the page pd_PrintPage draws next. pd_PrintPage sets it back to 1 after
        /// the last page.
        /// </summary>
        private int mintPrintPage;
        /// <summary>
        /// Full path of setting.ini in the executable's folder. ReadPrintTitle reads the print
        /// titles from this file.
        /// </summary>
        private string mstrIniFilePath;

        // ファイル情報
        private class FileInfo
        {
            /// <summary>
            /// Path of the image file (.try, .img or .bmp), not of its text file.
            /// GetSelectedTextFilePath derives the text file path from it.
            /// </summary>
            public string strFilePath;
            /// <summary>
            /// Thumbnail bitmap shown in pctImage. It is null when the text file or the pixel data
            /// could not be read.
            /// </summary>
            public Bitmap bmpPicture;

            /// <summary>
            /// Values parsed from the .trf or .inf file. Because this is a struct field, readers
            /// write into it through the owning FileInfo reference.
            /// </summary>
            public typTextInfo TextInfo;

            /// <summary>
            /// Frame panel that holds pctImage and lblFileName. It is added to pnlBase, and its Tag
            /// holds the list index that the click handlers use.
            /// </summary>
            public Panel pnlFrame;
            public PictureBox pctImage;
            public Label lblFileName;

            /// <summary>
            /// Calling Clear here sets the TextInfo defaults, so Width and Height start at -1 and
            /// every string starts empty.
            /// </summary>
            public FileInfo()
            {
                this.Clear();
            }

            /// <summary>
            /// Releases the bitmap and the three controls this entry owns and resets its data.
            /// ClearFileInfo removes pnlFrame from pnlBase before calling this.
            /// </summary>
            public void Clear()
            {
                this.strFilePath = string.Empty;
                if (this.bmpPicture != null)
                {
                    this.bmpPicture.Dispose();
                    this.bmpPicture = null;
                }

                // Clears only the struct stored in this field, because TextInfo is accessed
                // directly rather than through a copy.
                this.TextInfo.Clear();

                if (this.pctImage != null)
                {
                    this.pctImage.Dispose();
                    this.pctImage = null;
                }

                if (this.lblFileName != null)
                {
                    this.lblFileName.Dispose();
                    this.lblFileName = null;
                }

                // The frame is disposed after its child picture box and label, which are already
                // disposed and set to null above.
                if (this.pnlFrame != null)
                {
                    this.pnlFrame.Dispose();
                    this.pnlFrame = null;
                }
            }

            /// <summary>
            /// Text-file values shown in the grid and printed. Width and Height use -1 for unknown,
            /// and the other fields hold the raw line text.
            /// </summary>
            public struct typTextInfo
            {
                public int Width;
                public int Height;
                public string BitNumber;
                public string Latitude;
                public string Sensitivity;
                public string PixelSize;
                public string Resolution;
                public string Date;
                public string CenterX;
                public string CenterY;
                public string Length;

                public string PrintDate;
                public string PrintGroupName;
                public string PrintSampleName;
                public string PrintSecond;
                public string PrintVoltage;
                public string PrintCurrent;
                public string PrintFree1;
                public string PrintFree2;
                public string PrintFree3;

                /// <summary>
                /// SetInfoText shows -1 as an empty cell, and CreatePrintPageHalf skips the size
                /// value when it is -1.
                /// </summary>
                public void Clear()
                {
                    this.Width = -1;
                    this.Height = -1;
                    this.BitNumber = string.Empty;
                    this.Latitude = string.Empty;
                    this.Sensitivity = string.Empty;
                    this.PixelSize = string.Empty;
                    this.Resolution = string.Empty;
                    this.Date = string.Empty;
                    this.CenterX = string.Empty;
                    this.CenterY = string.Empty;
                    this.Length = string.Empty;
                    this.PrintDate = string.Empty;
                    this.PrintGroupName = string.Empty;
                    this.PrintSampleName = string.Empty;
                    this.PrintSecond = string.Empty;
                    this.PrintVoltage = string.Empty;
                    this.PrintCurrent = string.Empty;
                    this.PrintFree1 = string.Empty;
                    this.PrintFree2 = string.Empty;
                    this.PrintFree3 = string.Empty;
                }
            }

            /// <summary>
            /// Millimetres per pixel, taken from the second number in Resolution. For example, "50
            /// x 50" splits on 'x' into "50 " and " 50", so the result is 50 / 1000 = 0.05. When
            /// Resolution has no 'x', for example when only one of its two lines was present, the
            /// result is -1.
            /// </summary>
            public double milliPerPix
            {
                get
                {
                    // Resolution is built as "a x b" by ReadTrf, and as "b x a" by ReadInf, so
                    // index 1 is the value after the x.
                    var strRes = this.TextInfo.Resolution.Split('x');
                    if (strRes.Count() < 2) { return -1; }
                    return System.Convert.ToDouble(strRes[1].Trim()) / 1000;
                }
            }
        }

        //表示行を調整するEnum
        private enum enmViewRowNum
        {
            /// <summary>
            /// Each value is the row index of that item in dgvInfo. InitDataGridView adds one row
            /// per member, and SetInfoText treats PrintDate through PrintFree3 as one contiguous
            /// block at the end, so new rows must keep that order.
            /// </summary>
            FileName = 0,
            FilePath = 1,
            Width = 2,
            Height = 3,
            Resolution = 4,
            PixelSize = 5,
            BitNumber = 6,
            Latitude = 7,
            Sensitivity = 8,
            Date = 9,
            Center = 10,
            Length = 11,
            PrintDate = 12,
            PrintGroup = 13,
            PrintSample = 14,
            PrintSecond = 15,
            PrintVoltage = 16,
            PrintCurrent = 17,
            PrintFree1 = 18,
            PrintFree2 = 19,
            PrintFree3 = 20,
        }

        //固定設定値
        public class TextString
        {
            /// <summary>
            /// INI file name, combined with the executable's folder in frmMain_Load.
            /// </summary>
            public const string IniFileName = "setting.ini";

            /// <summary>
            /// Extensions are compared with lowercased input in most places, so these constants
            /// must stay lowercase.
            /// </summary>
            public const string ExtTry = ".try";
            public const string ExtTrf = ".trf";
            public const string ExtImg = ".img";
            public const string ExtInf = ".inf";
            public const string ExtBmp = ".bmp";

            /// <summary>
            /// The prefixes below are joined with the list index to name the controls created for
            /// each frame.
            /// </summary>
            public const string PicBoxName = "MyPicBox";
            public const string LabelName = "MyLabel";
            public const string PanelName = "MyPanel";

            /// <summary>
            /// The static strings below are taken from the Lang resources when the class is first
            /// used.
            /// </summary>
            public static string SelectFolderDialogTitle = Lang.SelectFolder;
            public static string MesSaveSuccessed = Lang.MesSaveSuccessed;
            public static string MesSaveFailed = Lang.MesSaveFaild;
            public static string MesQesSaveText = Lang.MesQesSaveText;
            public static string MesQesInitSetting = Lang.MesQesInitializeSetting;


            /// <summary>
            /// Titles written into column 0 of dgvInfo by InitDataGridView, one per enmViewRowNum
            /// row.
            /// </summary>
            public static string RowFileName = Lang.FileName;
            public static string RowFilePath = Lang.FilePath;
            public static string RowWidth = Lang.Width;
            public static string RowHeight = Lang.Height;
            public static string RowResolution = Lang.Resolution;
            public static string RowPixelSize = Lang.PixelSize;
            public static string RowBitNumber = Lang.BitNumber;
            public static string RowLatitude = Lang.Latitude;
            public static string RowSensitivity = Lang.Sensitivity;
            public static string RowDate = Lang.Date;
            public static string RowCenter = Lang.PrintCenter;
            public static string RowLength = Lang.PrintLength;

            public static string FilePathTitle = "";
            /// <summary>
            /// ReadPrintTitle can overwrite these print titles with non-empty INI values. This must
            /// happen before InitDataGridView, because the grid and the printout both read them.
            /// </summary>
            public static string PrintDateTitle = Lang.PrintDate;
            public static string PrintGroupNameTitle = Lang.PrintGroupName;
            public static string PrintSampleNameTitle = Lang.PrintSampleName;
            public static string PrintSecondTitle = Lang.PrintIrradiationTime;
            public static string PrintVoltageTitle = Lang.PrintVoltage;
            public static string PrintCurrentTitle = Lang.PrintCurrent;
            public static string PrintFree1Title = Lang.PrintFree1;
            public static string PrintFree2Title = Lang.PrintFree2;
            public static string PrintFree3Title = Lang.PrintFree3;

        }

        //設定情報
        public class Settings
        {
            /// <summary>
            /// Which extensions GetFileNamesInFolder collects: .try, .img and .bmp.
            /// </summary>
            public bool blnDispTry;
            public bool blnDispImg;
            public bool blnDispBmp;
            public bool blnReadLimit;
            public int intReadLimit;
            /// <summary>
            /// Thumbnail size in use for the frames now on screen. GetPicSize, GetFrameSize and
            /// GetFramePoint all read it.
            /// </summary>
            public PictureSize enmPctSize;
            /// <summary>
            /// Thumbnail size chosen for the next load. LoadPictures copies it into enmPctSize, so
            /// a change only affects layout after a reload.
            /// </summary>
            public PictureSize enmNewSize;
            public bool blnAllDirectory;
            public bool blnIsStretch;
            /// <summary>
            /// Pixel sizes in use for each thumbnail size. LoadPictures overwrites them from the
            /// matching New values at the start of every load.
            /// </summary>
            public Size sizLarge;
            public Size sizMiddle;
            public Size sizSmall;
            /// <summary>
            /// Pending pixel sizes, which WriteSettings saves. ReadSettings copies the loaded sizes
            /// in here so both sets start equal.
            /// </summary>
            public Size sizLargeNew;
            public Size sizMiddleNew;
            public Size sizSmallNew;
            /// <summary>
            /// FrameNormal marks an unselected frame, FrameSelected the last clicked frame, and
            /// FrameSelectedLight the earlier frames of a Shift selection.
            /// </summary>
            public Color FrameNormal;
            public Color FrameSelected;
            public Color FrameSelectedLight;
            public Color BaseBackGround;
            public Color PicBoxBackGround;

            /// <summary>
            /// The numeric values 0, 1 and 2 match the integer stored under "PictureSize" through
            /// PictureSizeConfig.
            /// </summary>
            public enum PictureSize
            {
                Large = 0,
                Middle = 1,
                Small = 2
            }

            /// <summary>
            /// Defaults used until ReadSettings overwrites them from the settings store.
            /// </summary>
            public Settings()
            {
                this.blnDispTry = true;
                this.blnDispImg = true;
                this.blnDispBmp = true;
                this.blnReadLimit = false;
                this.intReadLimit = 100;
                this.enmPctSize = PictureSize.Small;
                this.enmNewSize = PictureSize.Small;
                this.blnAllDirectory = false;
                this.blnIsStretch = false;
                this.sizLarge = new Size(240,180);
                this.sizMiddle = new Size(120, 90);
                this.sizSmall = new Size(80, 60);
                this.sizLargeNew = new Size(240, 180);
                this.sizMiddleNew = new Size(120, 90);
                this.sizSmallNew = new Size(80, 60);
                this.FrameNormal = Color.LightCyan;
                this.FrameSelected = Color.Bisque;
                this.FrameSelectedLight = Color.Bisque;
                this.BaseBackGround = Color.White;
                this.PicBoxBackGround = Color.White;
            }

            /// <summary>
            /// Width adds 13 px of margin on each side. Height adds the label offset 7, the label
            /// height 26, a gap of 6 and 7 below. For Small 80x60 the frame is 106x106.
            /// </summary>
            public Size GetFrameSize()
            {
                var sizPict = this.GetPicSize();
                // The 26 and 46 must match the positions from GetPicPos and GetLabelPos, or the
                // picture will not sit centred in the frame.
                return new Size(sizPict.Width + 26, sizPict.Height + 46);
            }

            /// <summary>
            /// Returns the pixel size for the current enmPctSize, or 0x0 for a value outside the
            /// enum.
            /// </summary>
            public Size GetPicSize()
            {
                switch (this.enmPctSize)
                {
                    case PictureSize.Large:
                        return this.sizLarge;
                    case PictureSize.Middle:
                        return this.sizMiddle;
                    case PictureSize.Small:
                        return this.sizSmall;
                    default:
                        return new Size(0, 0);
                }
            }

            /// <summary>
            /// Each size gets the same position (13, 39): below the label, which starts at y=7 and
            /// is 26 tall, plus a 6 px gap.
            /// </summary>
            public Point GetPicPos()
            {
                switch (this.enmPctSize)
                {
                    case PictureSize.Large:
                        return new Point(13, 7 + 26 + 6);
                    case PictureSize.Middle:
                        return new Point(13, 7 + 26 + 6);
                    case PictureSize.Small:
                        return new Point(13, 7 + 26 + 6);
                    default:
                        return new Point(0, 0);
                }            
            }

            /// <summary>
            /// The label is as wide as the picture and 26 px tall, which matches the 26 in
            /// GetFrameSize and GetPicPos.
            /// </summary>
            public Size GetLabelSize()
            {
                return new Size(this.GetPicSize().Width, 26);
            }

            /// <summary>
            /// Each size puts the file-name label at (13, 7) inside the frame.
            /// </summary>
            public Point GetLabelPos()
            {
                switch (this.enmPctSize)
                {
                    case PictureSize.Large:
                        return new Point(13, 7);
                    case PictureSize.Middle:
                        return new Point(13, 7);
                    case PictureSize.Small:
                        return new Point(13, 7);
                    default:
                        return new Point(0, 0);
                }    
            }

            /// <summary>
            /// Gap in pixels between frames and around the edge of pnlBase, used by GetFramePoint.
            /// </summary>
            public int GetFrameMargin()
            {
                return 15;
            }

            /// <summary>
            /// Integer view of the size choice for the settings store. Get reads enmNewSize, and
            /// set writes both enmPctSize and enmNewSize.
            /// </summary>
            public int PictureSizeConfig
            {
                get
                {
                    // Any value outside the enum falls through to return 0, which is Large.
                    switch (enmNewSize)
                    {
                        case PictureSize.Large:
                            return 0;
                        case PictureSize.Middle:
                            return 1;
                        case PictureSize.Small:
                            return 2;
                    }
                    return 0;             
                }
                // Values other than 0, 1 and 2 leave enmPctSize as it was, and the line after the
                // switch still copies it into enmNewSize.
                set
                {
                    switch (value)
                    {
                        case 0:
                            this.enmPctSize = PictureSize.Large;
                            break;
                        case 1:
                            this.enmPctSize = PictureSize.Middle;
                            break;
                        case 2:
                            this.enmPctSize = PictureSize.Small;
                            break;
                    }
                    // Keeps the pending size equal to the active size after a settings load.
                    this.enmNewSize = this.enmPctSize;
                }
            }


        }

        //それぞれのスレッドから，単独操作が不可能なため，デリゲードを介してコントロールを操作する
        private delegate void ClearFileInfoDelegate();
        /// <summary>
        /// The ref parameter matches CreateControls. The panel and controls still reach the
        /// worker's object across Invoke, because FileInfo is a class and the UI thread sets fields
        /// on that same instance.
        /// </summary>
        private delegate void CreateControlsDelegate(ref FileInfo uFileInfo, int iIndex);


        ///------------------------------------------------------------------------------------
        /// <summary>
        ///     コンストラクタ </summary>
        ///------------------------------------------------------------------------------------
        public frmMain()
        {
            // Sets up the designer-built controls. Everything else is prepared in frmMain_Load.
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                //INIファイル
                var strExeFilePath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                // The INI file is looked for in the entry assembly's folder, not in the working
                // directory.
                this.mstrIniFilePath = System.IO.Path.Combine(strExeFilePath, TextString.IniFileName);

                this.mclsText = new TextString();
                this.mclsSetting = new Settings();

                // Settings must be read before Clear, because InitBasePanel inside Clear reads
                // BaseBackGround from mclsSetting.
                this.ReadSettings();           //設定読み込み
                this.ReadPrintTitle(); //印刷タイトル読み込み

                // The lists are created before ResizeControls, because ResizeControls calls
                // ResetFramePos, which walks mlstFileInfo.
                this.mlstFileInfo = new List<FileInfo>();
                this.mlstSelectIndex = new List<int>();
                this.mlstFolderPath = new List<string>();

                // Must run after ReadPrintTitle so the grid shows the INI titles.
                this.InitDataGridView();
                this.ResizeControls();

                this.Clear(); //初期化


                //起動時フォルダー選択
                var args = Environment.GetCommandLineArgs();
                // Element 0 of GetCommandLineArgs is the executable, so only later elements are
                // paths to load. For example, "viewer.exe D:\a D:\b.try" loads D:\a and D:\b.try.
                if (args.Count() >= 2)
                {
                    // Copies arguments 1 to n-1 into a new array at positions 0 to n-2.
                    var strDir = new string[args.Count() - 1];
                    for (var i = 1; i < args.Count(); i++)
                    {
                        strDir[i - 1] = args[i];
                    }
                    this.StartLoadThread(strDir);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Saves settings and asks a running load to cancel before the form closes.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Writes the settings store to disk. Values set by WriteSettings and UpdateConfig
                // are only in memory until this call.
                this.SaveConfig(); //設定書き込み
                // CancelAsync only sets CancellationPending. CreateFileInfo checks it after each
                // file.
                if (this.bgwLoad.IsBusy)
                {
                    //スレッド終了
                    this.bgwLoad.CancelAsync();
                    this.bgwLoad.Dispose();
                }

                GC.Collect();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Clear()
        {
            // -1 means no selection, which SelectFrame and mnuSetting_Click test before using the
            // index.
            this.mintSelectedIndex = -1;
            this.mIsLoading = false;

            //コントロール初期化
            this.InitBasePanel();
            this.InitDataGridView();

            // Cancellation and progress reports must be enabled before RunWorkerAsync, because
            // btnStop_Click calls CancelAsync and CreateFileInfo calls ReportProgress.
            this.bgwLoad.WorkerSupportsCancellation = true;
            this.bgwLoad.WorkerReportsProgress = true;
            this.ChangeProgressValue(0); //プログレスバー初期化
            this.pgbLoad.Visible = false;
            this.btnStop.Visible = false;

            //ステータスバー初期化
            this.lblStatusFilePath.Text = TextString.FilePathTitle;
            this.lblFileNum.Text = "0";


        }

        /// <summary>
        /// 設定読み込み
        /// </summary>
        private void ReadSettings()
        {
            //設定読み込み
            this.mclsSetting.blnDispTry = (bool)this.GetConfig("DispTry");
            // Each GetConfig value is cast to the type the settings store holds for that key, so a
            // key of a different type throws here and frmMain_Load shows the error.
            this.mclsSetting.blnDispImg = (bool)this.GetConfig("DispImg");
            this.mclsSetting.blnDispBmp = (bool)this.GetConfig("DispBmp");
            this.mclsSetting.blnReadLimit = (bool)this.GetConfig("ReadLimit");
            this.mclsSetting.intReadLimit = (int)this.GetConfig("ReadLimitNum");
            // Goes through the PictureSizeConfig setter, which sets enmPctSize and enmNewSize
            // together.
            this.mclsSetting.PictureSizeConfig = (int)this.GetConfig("PictureSize");
            this.mclsSetting.blnAllDirectory = (bool)this.GetConfig("AllDirectory");
            this.mclsSetting.blnIsStretch = (bool)this.GetConfig("IsStretch");

            // Width and Height are assigned separately on the Size fields of the class, which
            // changes those fields directly.
            this.mclsSetting.sizLarge.Width = (int)this.GetConfig("LargeWidth");
            this.mclsSetting.sizLarge.Height = (int)this.GetConfig("LargeHeight");
            this.mclsSetting.sizMiddle.Width = (int)this.GetConfig("MiddleWidth");
            this.mclsSetting.sizMiddle.Height = (int)this.GetConfig("MiddleHeight");
            this.mclsSetting.sizSmall.Width = (int)this.GetConfig("SmallWidth");
            this.mclsSetting.sizSmall.Height = (int)this.GetConfig("SmallHeight");

            // Colours are stored as HTML colour strings, which WriteSettings produces with
            // ColorTranslator.ToHtml.
            this.mclsSetting.FrameNormal = StringToColor((string)this.GetConfig("ColorFrame"));
            this.mclsSetting.FrameSelected = StringToColor((string)this.GetConfig("ColorSelected"));
            this.mclsSetting.FrameSelectedLight = StringToColor((string)this.GetConfig("ColorSelectedLight"));
            this.mclsSetting.BaseBackGround = StringToColor((string)this.GetConfig("ColorBase"));
            
            // Starts the pending sizes equal to the active ones, so a save without changes writes
            // back the same values.
            this.mclsSetting.sizLargeNew = mclsSetting.sizLarge;
            this.mclsSetting.sizMiddleNew = mclsSetting.sizMiddle;
            this.mclsSetting.sizSmallNew = mclsSetting.sizSmall;

        }

        /// <summary>
        /// 設定をコンフィグに保存
        /// </summary>
        private void WriteSettings()
        {
                // Copies the settings object into the settings store in memory. SaveConfig is what
                // writes it to disk, on form closing.
                this.UpdateConfig("DispTry", this.mclsSetting.blnDispTry);
                this.UpdateConfig("DispImg", this.mclsSetting.blnDispImg);
                this.UpdateConfig("DispBmp", this.mclsSetting.blnDispBmp);
                this.UpdateConfig("ReadLimit", this.mclsSetting.blnReadLimit);
                this.UpdateConfig("ReadLimitNum", this.mclsSetting.intReadLimit);
                // Writes the getter value, which is the pending size (enmNewSize), not the one on
                // screen.
                this.UpdateConfig("PictureSize", this.mclsSetting.PictureSizeConfig);
                this.UpdateConfig("AllDirectory", this.mclsSetting.blnAllDirectory);
                this.UpdateConfig("IsStretch", this.mclsSetting.blnIsStretch);

                // The New sizes are saved, so a size changed in the settings dialog persists even
                // before a reload applies it.
                this.UpdateConfig("LargeWidth", this.mclsSetting.sizLargeNew.Width);
                this.UpdateConfig("LargeHeight", this.mclsSetting.sizLargeNew.Height);
                this.UpdateConfig("MiddleWidth", this.mclsSetting.sizMiddleNew.Width);
                this.UpdateConfig("MiddleHeight", this.mclsSetting.sizMiddleNew.Height);
                this.UpdateConfig("SmallWidth", this.mclsSetting.sizSmallNew.Width);
                this.UpdateConfig("SmallHeight", this.mclsSetting.sizSmallNew.Height);

                // ToHtml turns colours into strings that StringToColor reads back at the next
                // start.
                this.UpdateConfig("ColorFrame", ColorTranslator.ToHtml(this.mclsSetting.FrameNormal));
                this.UpdateConfig("ColorSelected", ColorTranslator.ToHtml(this.mclsSetting.FrameSelected));
                this.UpdateConfig("ColorSelectedLight", ColorTranslator.ToHtml(this.mclsSetting.FrameSelectedLight));
                this.UpdateConfig("ColorBase", ColorTranslator.ToHtml(this.mclsSetting.BaseBackGround));

        }

        /// <summary>
        /// コンフィグに保存
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="objValue"></param>
        private void UpdateConfig(string strKey, object objValue)
        {
            // Indexing by name needs the key to exist in the application settings. An unknown key
            // throws.
            Properties.Settings.Default[strKey] = objValue;
        }

        /// <summary>
        /// Returns the stored value as object, and callers cast it to the type they expect.
        /// </summary>
        private object GetConfig(string strKey)
        {
            return Properties.Settings.Default[strKey];
        }

        /// <summary>
        /// Persists the settings store. It is called from frmMain_FormClosing.
        /// </summary>
        private void SaveConfig()
        {
            Properties.Settings.Default.Save();
        }

        #region プログレスバー用
        /// <summary>
        /// The value must be within the progress bar range, 0 to 100 by default.
        /// </summary>
        private void ChangeProgressValue(int iValue)
        {
            this.pgbLoad.Value = iValue;
        }
        #endregion


        #region 文字列適性確認

        /// <summary>
        /// Parses HTML colour text, such as a #RRGGBB value or a known colour name.
        /// </summary>
        private Color StringToColor(string strColor)
        {
            return ColorTranslator.FromHtml(strColor);
        }

        /// <summary>
        /// Formats a number with a fixed number of decimals. For example, 12.3456 with 3 becomes
        /// "12.346".
        /// </summary>
        private string TextFigureFormat(double dValue, int iFigure)
        {
            // Builds a standard fixed-point format string such as "f3".
            var strFormat = "f" + iFigure.ToString();

            return dValue.ToString(strFormat);
        }
        private string TextFigureFormat(string sValue, int iFigure)
        {
            // Empty means the text file had no value for this line, as with .inf files, which
            // never set Length.
            if (sValue == string.Empty) { return string.Empty; };

            return this.TextFigureFormat(Convert.ToDouble(sValue), iFigure);
        }
        #endregion

        #region メニューバー用

        /// <summary>
        /// フォルダーを開く
        /// </summary>
        private void mnuOpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Opening another folder during a load is ignored. StartLoadThread has the same
                // guard.
                if (this.mIsLoading) { return; }

                var frmDialog = new FolderBrowserDialog();
                frmDialog.Description = TextString.SelectFolderDialogTitle;
                frmDialog.RootFolder = Environment.SpecialFolder.Desktop;
                // Starts the dialog at the last folder chosen, which the settings store keeps
                // under DefaultFolderPath.
                frmDialog.SelectedPath = (string)this.GetConfig("DefaultFolderPath");
                frmDialog.ShowNewFolderButton = true;

                if (frmDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string[] strFolderPath = { frmDialog.SelectedPath };

                    // Only updated in memory here. It reaches disk through SaveConfig when the
                    // form closes.
                    this.UpdateConfig("DefaultFolderPath", frmDialog.SelectedPath);

                    this.StartLoadThread(strFolderPath);
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// 設定
        /// </summary>
        private void mnuSetting_Click(object sender, EventArgs e)
        {
            try
            {
                // Settings cannot change while the worker reads sizes and flags from mclsSetting.
                if (this.mIsLoading) { return; }

                // The dialog receives the current settings object, and its Setting property
                // supplies the object used afterwards.
                var frmSetting = new frmSetting(this.mclsSetting);
                if (frmSetting.ShowDialog() == DialogResult.OK)
                {
                    // The dialog's result replaces the whole settings object, then is written to
                    // the settings store.
                    this.mclsSetting = frmSetting.Setting;
                    //設定書き込み
                    this.WriteSettings();

                    // The base colour applies at once. Thumbnail size and stretch only apply on
                    // the next load.
                    this.pnlBase.BackColor = this.mclsSetting.BaseBackGround;

                    //枠の色を変える

                    foreach (var fileinfo in this.mlstFileInfo)
                    {
                        // Recolours every frame to the normal colour first, then repaints the
                        // selection on top.
                        fileinfo.pnlFrame.BackColor = this.mclsSetting.FrameNormal;
                    }
                    // The range check keeps a stale index from failing when the list has been
                    // cleared or shortened.
                    if (this.mintSelectedIndex != -1 && this.mintSelectedIndex < this.mlstFileInfo.Count())
                    {
                        foreach (var i in mlstSelectIndex)
                        {
                            mlstFileInfo[i].pnlFrame.BackColor = this.mclsSetting.FrameSelectedLight;
                        }
                        this.mlstFileInfo[this.mintSelectedIndex].pnlFrame.BackColor = this.mclsSetting.FrameSelected;
                    }

                    // Reloads only when the dialog asks for it and a previous load left paths to
                    // repeat.
                    if (frmSetting.IsReload && this.mlstFolderPath.Count > 0)
                    {
                        //再読み込みする
                        this.StartLoadThread(this.mlstFolderPath.ToArray());
                    }
                }
                // The dialog is disposed on both OK and cancel.
                frmSetting.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// バージョン情報
        /// </summary>
        private void mnuInfo_Click(object sender, EventArgs e)
        {
            try
            {

                // Shows the version dialog modally and disposes it after it closes.
                frmVersion frmDialog = new frmVersion();
                frmDialog.ShowDialog();
                frmDialog.Dispose();
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        #endregion

        /// <summary>
        /// 再読み込み
        /// </summary>
        private void btnReload_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing to reload until a folder, file or command-line path has been loaded
                // once.
                if (this.mlstFolderPath.Count() < 1) { return; }

                //再読み込みする
                this.StartLoadThread(this.mlstFolderPath.ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }


        /// <summary>
        /// 初期化
        /// </summary>
        private void InitDataGridView()
        {
            // Rebuilds the grid from nothing, which also drops any values and read-only or colour
            // changes made by SetInfoText.
            this.dgvInfo.Rows.Clear();

            //行数挿入
            var iRowMax = Enum.GetValues(typeof(enmViewRowNum)).Length;
            // One row per enmViewRowNum member, 21 rows, so the enum values can be used directly
            // as row indexes.
            for (var i = 0; i < iRowMax; i++)
            {
                this.dgvInfo.Rows.Add();
            }

            //タイトル入力
            this.dgvInfo.Rows[(int)enmViewRowNum.FileName].Cells[0].Value = TextString.RowFileName;
            // Column 0 holds the titles and column 1 holds the values that SetInfoText fills.
            this.dgvInfo.Rows[(int)enmViewRowNum.FilePath].Cells[0].Value = TextString.RowFilePath;
            this.dgvInfo.Rows[(int)enmViewRowNum.Width].Cells[0].Value = TextString.RowWidth;
            this.dgvInfo.Rows[(int)enmViewRowNum.Height].Cells[0].Value = TextString.RowHeight;
            this.dgvInfo.Rows[(int)enmViewRowNum.Resolution].Cells[0].Value = TextString.RowResolution;
            this.dgvInfo.Rows[(int)enmViewRowNum.PixelSize].Cells[0].Value = TextString.RowPixelSize;
            this.dgvInfo.Rows[(int)enmViewRowNum.BitNumber].Cells[0].Value = TextString.RowBitNumber;
            this.dgvInfo.Rows[(int)enmViewRowNum.Latitude].Cells[0].Value = TextString.RowLatitude;
            this.dgvInfo.Rows[(int)enmViewRowNum.Sensitivity].Cells[0].Value = TextString.RowSensitivity;
            this.dgvInfo.Rows[(int)enmViewRowNum.Date].Cells[0].Value = TextString.RowDate;
            this.dgvInfo.Rows[(int)enmViewRowNum.Center].Cells[0].Value = TextString.RowCenter;
            this.dgvInfo.Rows[(int)enmViewRowNum.Length].Cells[0].Value = TextString.RowLength;

            // Print titles may have been replaced by ReadPrintTitle from the INI file.
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintDate].Cells[0].Value = TextString.PrintDateTitle;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintGroup].Cells[0].Value = TextString.PrintGroupNameTitle;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintSample].Cells[0].Value = TextString.PrintSampleNameTitle;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintSecond].Cells[0].Value = TextString.PrintSecondTitle;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintVoltage].Cells[0].Value = TextString.PrintVoltageTitle;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintCurrent].Cells[0].Value = TextString.PrintCurrentTitle;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintFree1].Cells[0].Value = TextString.PrintFree1Title;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintFree2].Cells[0].Value = TextString.PrintFree2Title;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintFree3].Cells[0].Value = TextString.PrintFree3Title;

            //FilePathは書き込み禁止
            this.dgvInfo.Rows[(int)enmViewRowNum.FilePath].Cells[1].ReadOnly = true;

            //列幅設定
            this.dgvInfo.Columns[0].Width = 80;
            // The value column starts at 135 px, and after this line the title column is fitted to
            // its longest title.
            this.dgvInfo.Columns[1].Width = 135;
            this.dgvInfo.AutoResizeColumn(0);

        }

        /// <summary>
        /// ベースパネル初期化
        /// </summary>
        private void InitBasePanel()
        {
            // Applies the configured background to the thumbnail area.
            this.pnlBase.BackColor = this.mclsSetting.BaseBackGround;
        }

        #region formResize用

        /// <summary>
        /// Lays out the split container and the info grid for the current client size, then moves
        /// the frames into place.
        /// </summary>
        private void ResizeControls()
        {
            var sizFrm = this.ClientSize;
            var iMargin = this.mintBaseControlMargin;

            // The split container sits below the menu strip with mintBaseControlMargin on each
            // side.
            this.splBase.Location = new Point(iMargin, this.mnuStrip.Size.Height + iMargin);
            this.splBase.Size = new System.Drawing.Size(sizFrm.Width - iMargin * 2, sizFrm.Height - (this.mnuStrip.Size.Height + this.staStrip.Height + iMargin * 2));

            // The grid takes the client height minus the menu, the status strip and 160 px for the
            // buttons. For example, a 700 px client with a 24 px menu and a 22 px status strip
            // gives 700 - 206 = 494.
            var iControlHeight = sizFrm.Height - (this.mnuStrip.Size.Height + this.staStrip.Height + 160);

            // Capped at 485, so the 494 in the example above becomes 485.
            if (iControlHeight > 485) { iControlHeight = 485; }

            this.dgvInfo.Size = new Size(this.dgvInfo.Size.Width, iControlHeight);
            this.btnSaveText.Location = new Point(this.btnSaveText.Location.X, this.dgvInfo.Size.Height + iMargin);
            this.btnReload.Location = new Point(this.btnReload.Location.X, this.dgvInfo.Size.Height + iMargin);

            // Frames are positioned from pnlBase's width, so they have to be re-flowed whenever
            // the layout changes.
            this.ResetFramePos();
        }

        /// <summary>
        /// Recomputes each frame's position from its list index, for example after a resize or a
        /// splitter move.
        /// </summary>
        private void ResetFramePos()
        {
            for (var i = 0; i < this.mlstFileInfo.Count(); i++)
            {
                this.mlstFileInfo[i].pnlFrame.Location = this.GetFramePoint(i);
            }
        }

        #endregion

        #region バックグラウンドスレッド

        /// <summary>
        /// スレッドを開始
        /// </summary>
        /// <param name="strFolderPath"></param>
        private void StartLoadThread(string[] strFolderPath)
        {
            // Only one load can run. A second request while loading is dropped, not queued.
            if (this.mIsLoading) { return; }

            // Remembers the request for btnReload_Click and mnuSetting_Click before starting.
            this.mlstFolderPath.Clear();
            this.mlstFolderPath.AddRange(strFolderPath);

            //コントロール初期化
            this.mIsLoading = true;
            // Resets the progress bar, the file counter and the info grid, and shows the stop
            // button, before work starts.
            this.ChangeProgressValue(0); //プログレスバー初期化
            this.pgbLoad.Visible = true;
            this.btnStop.Visible = true;
            this.lblFileNum.Text = "0";
            this.lblStatusFilePath.Text = string.Empty;
            this.InitDataGridView();

            //スレッド起動
            this.bgwLoad.RunWorkerAsync(strFolderPath);

        }

        /// <summary>
        /// Runs on the worker thread. Any exception from the load is caught here and shown in a
        /// message box.
        /// </summary>
        private void bgwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var bgw = (BackgroundWorker)sender;
                // The argument is the same path array passed to RunWorkerAsync in StartLoadThread.
                this.LoadPictures((string[])e.Argument, bgw);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// bgwの進捗速報
        /// プログレスバーとファイル数の表示を更新
        /// </summary>
        private void bgwLoad_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. The worker reports once per file, so adding 1 here counts the
            // files processed.
            this.ChangeProgressValue(e.ProgressPercentage);
            // Parses the label's own text to count. This depends on StartLoadThread setting the
            // label to "0".
            this.lblFileNum.Text = (System.Convert.ToInt32(this.lblFileNum.Text) + 1).ToString();
        }

        /// <summary>
        /// 読み込み終了
        /// </summary>
        private void bgwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Fills the bar and hides it, along with the stop button, once the worker finishes
                // or is cancelled.
                this.ChangeProgressValue(100); //プログレスバー初期化
                this.pgbLoad.Visible = false;
                btnStop.Visible = false;
                // Replaces the running count with the number of entries actually added, which is
                // smaller after a cancel.
                this.lblFileNum.Text = this.mlstFileInfo.Count().ToString();
                // Clearing the flag allows new loads, settings changes and text saves again.
                this.mIsLoading = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        #endregion

        #region ファイルの読み込み

        /// <summary>
        /// ファイルを読み込んで表示する
        /// </summary>
        /// <param name="strFolderPath"></param>
        private void LoadPictures(string[] strFolderPath, BackgroundWorker bgw)
        {
            //前回の情報削除
            this.ClearFileInfo();
            // Applies the pending thumbnail size and pixel sizes before any control is built, so
            // every frame in this load uses the same size.
            this.mclsSetting.enmPctSize = this.mclsSetting.enmNewSize;
            this.mclsSetting.sizLarge = this.mclsSetting.sizLargeNew;
            this.mclsSetting.sizMiddle = this.mclsSetting.sizMiddleNew;
            this.mclsSetting.sizSmall = this.mclsSetting.sizSmallNew;

            //本編
            this.CreateFileInfo(strFolderPath, bgw);
        }

        /// <summary>
        /// Removes every frame from pnlBase, disposes its bitmap and controls, and empties the list
        /// and the selection.
        /// </summary>
        private void ClearFileInfo()
        {
            // When called from the worker thread, it re-enters itself on the UI thread through a
            // blocking Invoke, because controls may only be touched on the thread that created
            // them.
            if (this.InvokeRequired)
            {
                var d = new ClearFileInfoDelegate(this.ClearFileInfo);
                this.Invoke(d);
                return;
            }

            // Each frame is taken out of pnlBase before FileInfo.Clear disposes it.
            foreach (var fileinfo in this.mlstFileInfo)
            {
                this.pnlBase.Controls.Remove(fileinfo.pnlFrame);
                fileinfo.Clear();
            }
            this.mlstFileInfo.Clear();
            // The selection is reset, because the old indexes no longer point to valid entries.
            this.mintSelectedIndex = -1;
            this.mlstSelectIndex.Clear();
        }

        /// <summary>
        /// Turns the requested paths into one sorted list of image files, limited to intReadLimit
        /// when the limit is on.
        /// </summary>
        private string[] GetFileNamesInFolder(string[] strFolderPath)
        {
            SearchOption enmSearchOption;
            var lstFiles = new List<string>();
            // With AllDirectory set, subfolders are searched too. Otherwise only the top folder
            // is.
            if (this.mclsSetting.blnAllDirectory)
            {
                enmSearchOption = SearchOption.AllDirectories;
            }
            else
            {
                enmSearchOption = SearchOption.TopDirectoryOnly;
            }
            var i = 0;

            for (i = 0; i < strFolderPath.Count(); i++)
            {
                // A directory is searched with one pattern per enabled extension, and the results
                // are appended.
                if (Directory.Exists(strFolderPath[i]))
                {
                    if (this.mclsSetting.blnDispTry) { lstFiles.AddRange(Directory.GetFiles(strFolderPath[i], "*" + TextString.ExtTry, enmSearchOption)); }
                    if (this.mclsSetting.blnDispImg) { lstFiles.AddRange(Directory.GetFiles(strFolderPath[i], "*" + TextString.ExtImg, enmSearchOption)); }
                    if (this.mclsSetting.blnDispBmp) { lstFiles.AddRange(Directory.GetFiles(strFolderPath[i], "*" + TextString.ExtBmp, enmSearchOption)); }
                }
                else if (File.Exists(strFolderPath[i]))
                {
                    // A single file is accepted only if its lowercased extension is an enabled
                    // type. Paths that are neither a file nor a folder are skipped.
                    var strExt = Path.GetExtension(strFolderPath[i]).ToLower();
                    if ((strExt == TextString.ExtTry && this.mclsSetting.blnDispTry)
                        || (strExt == TextString.ExtImg && this.mclsSetting.blnDispImg)
                        || (strExt == TextString.ExtBmp && this.mclsSetting.blnDispBmp))
                    {

                        lstFiles.Add(strFolderPath[i]);
                    }
                }
            }

            // Sorted by full path, so frames follow path order, and the read limit keeps the first
            // paths in that order.
            var strDest = lstFiles.ToArray();
            Array.Sort(strDest);

            string[] output;

            //読み込み上限があるとき
            if (this.mclsSetting.blnReadLimit)
            {
                // For example, 250 files with a limit of 100 gives the first 100 paths. 30 files
                // gives all 30.
                var iLimit = Math.Min(strDest.Count(), this.mclsSetting.intReadLimit);
                output = new string[iLimit];
                Array.Copy(strDest, 0, output, 0, iLimit);
            }
            else
            {
                var iMax = strDest.Count();
                output = new string[iMax];
                strDest.CopyTo(output, 0);
            }

            return output;
        }

        //ファイルを読み込んで情報格納
        private void CreateFileInfo(string[] strFolderPath, BackgroundWorker bgw)
        {
            // strTemp holds the file paths. iFileSize and lAllFileSize are sums of whole
            // kilobytes, not file counts.
            string[] strTemp;   //パス配列
            long iFileSize = 0; //見たファイルの数
            long lAllFileSize = 0; //ファイルの総数


            //ファイル名の一覧
            strTemp = this.GetFileNamesInFolder(strFolderPath);
            // The total size is computed up front so progress can be reported as a share of bytes,
            // not of files.
            lAllFileSize = this.GetAllFileSize(strTemp);

            // Runs on the worker thread. Control creation and the list update are marshalled to
            // the UI thread on each pass.
            for (var i = 0; i < strTemp.Count(); i++)
            {
                var objFileInfo = new FileInfo();
                objFileInfo.strFilePath = strTemp[i];

                //画像読み込み
                if (strTemp[i] != string.Empty && File.Exists(strTemp[i]) && this.GetFileTextInfo(ref objFileInfo))
                {
                    // A thumbnail is made only when the text file was read, because raw data needs
                    // Width, Height and BitNumber from it. A .bmp file passes because
                    // GetFileTextInfo returns true for it.
                    this.CreateThumbnail(ref objFileInfo);
                }
                // A frame is still created when reading failed, and shows only the file name with
                // no image.
                this.CreateControls(ref objFileInfo, i);
                // The list is changed on the UI thread so the click handlers never see it change
                // halfway through. The frame's Tag, which is i, matches its position in the list.
                this.Invoke(new MethodInvoker(() => this.mlstFileInfo.Add(objFileInfo)));

                //こっから下はプログレスバーに向けた処理
                iFileSize += this.GetFileSize(strTemp[i]);
                // Progress is cumulative kilobytes read over the total. For example, files of 3000
                // and 1000 bytes give 3 and 1 kB, so progress is 75 and then 100.
                int iProgress;
                // When every file is under 1000 bytes the total is 0, so 100 is reported to avoid
                // dividing by zero.
                if (lAllFileSize == 0)
                {
                    iProgress = 100;
                }
                else
                {
                    iProgress = (int)(iFileSize * 100 / lAllFileSize);
                }
                // One report per file. bgwLoad_ProgressChanged relies on this to count files.
                bgw.ReportProgress(iProgress);
                // A cancel takes effect only after the current file is fully added, and
                // RunWorkerCompleted then runs as usual.
                if (bgw.CancellationPending)
                {
                    return;
                }
            }
        }

        //付属情報読込
        private bool GetFileTextInfo(ref FileInfo usrInfo)
        {
            // Reads the text file that belongs to a raw image into usrInfo.TextInfo. It returns
            // false when that file cannot be read or is too short.
            string strInfoFile;

            var strExt = Path.GetExtension(usrInfo.strFilePath).ToLower();
            // .try pairs with .trf and .img pairs with .inf. Any other extension, including .bmp,
            // has no text file and returns true.
            switch (strExt)
            {
                case TextString.ExtTry:
                    // The text file has the same path as the image, with only the extension
                    // changed.
                    strInfoFile = Path.ChangeExtension(usrInfo.strFilePath, TextString.ExtTrf);
                    if (!this.ReadTrf(strInfoFile, ref usrInfo))
                    {
                        return false;
                    }
                    break;
                case TextString.ExtImg:
                    strInfoFile = Path.ChangeExtension(usrInfo.strFilePath, TextString.ExtInf);
                    if (!this.ReadInf(strInfoFile, ref usrInfo))
                    {
                        return false;
                    }
                    break;
            }
            // True means the data needed by CreateBmp for this type is present.
            return true;
        }

        /// <summary>
        /// Sum of GetFileSize over all paths. Missing files count as 0.
        /// </summary>
        private long GetAllFileSize(string[] sFilePath)
        {
            long ret = 0;
            foreach (var s in sFilePath)
            {
                ret += this.GetFileSize(s);
            }
            return ret;
        }

        /// <summary>
        /// ファイルのサイズを[kB]切り捨てで取得する
        /// </summary>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        private long GetFileSize(string sFilePath)
        {
            // Empty or missing paths count as zero so the progress sums never throw.
            if (sFilePath == string.Empty || !File.Exists(sFilePath))
            {
                return 0;
            }

            // Fully qualified, because the nested FileInfo class hides System.IO.FileInfo inside
            // frmMain.
            var info = new System.IO.FileInfo(sFilePath);

            // Whole kilobytes of 1000 bytes, rounded down. For example, 2,999 bytes gives 2, and
            // 999 bytes gives 0.
            var ret = (long)Math.Floor(info.Length / 1000d);
            return ret;
        }


        //サムネイル作成
        private void CreateThumbnail(ref FileInfo usrFileInfo)
        {
            // Builds the full-size bitmap, shrinks it to fit the current thumbnail box, and stores
            // the result in the entry.
            Bitmap imgPicture = null;

            imgPicture = this.CreateBmp(usrFileInfo);

            // Leaves bmpPicture null when the pixels could not be read, so the frame shows no
            // image.
            if (imgPicture == null) { return; }

            var sizPctOrgnl = new Size(imgPicture.Width, imgPicture.Height);
            // Keeps the aspect ratio and only shrinks, so small images keep their size.
            var sizPctNew = this.GetFittingSize(this.mclsSetting.GetPicSize(), sizPctOrgnl);

            // Replaces the full-size bitmap with the thumbnail and disposes the original, which
            // limits memory for large folders.
            this.ChangeToThumbnail(ref imgPicture, sizPctNew);

            usrFileInfo.bmpPicture = imgPicture;
        }

        /// <summary>
        /// Chooses a decoder by lowercased extension. Raw formats use Width, Height and BitNumber
        /// from TextInfo, and any other extension gives null.
        /// </summary>
        private System.Drawing.Bitmap CreateBmp(FileInfo usrFileInfo)
        {
            Bitmap bmpPicture = null;

            var strExt = Path.GetExtension(usrFileInfo.strFilePath).ToLower();
            switch (strExt)
            {
                case TextString.ExtTry:
                    // Convert.ToInt16 needs BitNumber to be numeric text, otherwise it throws, and
                    // the exception is caught by bgwLoad_DoWork.
                    bmpPicture = this.CreateBmpFromTry(usrFileInfo.strFilePath
                        , usrFileInfo.TextInfo.Width
                        , usrFileInfo.TextInfo.Height
                        , Convert.ToInt16(usrFileInfo.TextInfo.BitNumber));
                    break;
                case TextString.ExtImg:
                    bmpPicture = this.CreateBmpFromImg(usrFileInfo.strFilePath
                        , usrFileInfo.TextInfo.Width
                        , usrFileInfo.TextInfo.Height
                        , Convert.ToInt16(usrFileInfo.TextInfo.BitNumber));
                    break;
                case TextString.ExtBmp:
                    // A .bmp file is loaded as it is. It needs no text file.
                    bmpPicture = this.CreateBmpFromBmp(usrFileInfo.strFilePath);
                    break;
            }

            return bmpPicture;
        }

        /// <summary>
        /// Any failure while loading, such as a missing or invalid file, gives null instead of an
        /// exception.
        /// </summary>
        private Bitmap CreateBmpFromBmp(string strFilePath)
        {
            try
            {
                return new Bitmap(strFilePath);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Raw .try pixels become 8-bit values, each row is padded to a multiple of 4 bytes, and
        /// the result is wrapped in an indexed bitmap.
        /// </summary>
        private Bitmap CreateBmpFromTry(string strFilePath, int intWidth, int intHeight , int intBit)
        {
            Bitmap picture;
            byte[] bytImage;
            
            //0-255の値に落とし込む
            if (!this.ReadTry(strFilePath, intWidth, intHeight, intBit, out bytImage)) { return null; }

            //4の倍数にする
            this.FixWidthFourMultiple(ref bytImage, intWidth, intHeight);

            // Only the height is passed. ChangeToBitmap derives the padded width from the buffer
            // length.
            this.ChangeToBitmap(bytImage, intHeight, out picture);

            return picture;
        }

        /// <summary>
        /// Same steps as for .try, except that ReadImg also reorders the pixels from column order
        /// to row order first.
        /// </summary>
        private Bitmap CreateBmpFromImg(string strFilePath, int intWidth, int intHeight, int intBit)
        {
            Bitmap picture;
            byte[] bytImage;

            //0-255の値に落とし込む
            if (!this.ReadImg(strFilePath, intWidth, intHeight, intBit, out bytImage)) { return null; }
            
            //4の倍数にする
            this.FixWidthFourMultiple(ref bytImage, intWidth, intHeight);

            this.ChangeToBitmap(bytImage, intHeight, out picture);

            return picture;
        }

        /// <summary>
        /// サムネイルに変換する
        /// </summary>
        private void ChangeToThumbnail(ref Bitmap bmp, Size sizPct)
        {
            //サムネイルに
            Image image = bmp;
            // GetThumbnailImage needs an abort callback. This one never aborts, and the callback
            // data pointer is unused.
            Image thumbnail = image.GetThumbnailImage(sizPct.Width,
                sizPct.Height,
                delegate() { return false; }, IntPtr.Zero);
            // Copying the thumbnail into a new Bitmap gives a normal bitmap the entry can own,
            // after which the original and the thumbnail are released.
            bmp.Dispose();
            bmp = new Bitmap(thumbnail);

            image.Dispose();
            thumbnail.Dispose();
        }

        /// <summary>
        /// フレームに収まるサイズを返す
        /// </summary>
        private Size GetFittingSize(Size sizFrame, Size sizPic)
        {
            //フレームに収まるなら，そのままを返す
            if (sizPic.Height <= sizFrame.Height && sizPic.Width <= sizFrame.Width) { return sizPic; }

            // Scales by the smaller of the two ratios so both sides fit. For example, a 400x200
            // image in an 80x60 box gives ratios 0.3 and 0.2, so 0.2 is used and the result is
            // 80x40.
            Size szReturn;
            // Rounding down keeps the result inside the box even with a fractional ratio.
            var dRatio = Math.Min((double)sizFrame.Height / sizPic.Height, (double)sizFrame.Width / sizPic.Width);
            szReturn = new Size((int)Math.Floor(sizPic.Width * dRatio), (int)Math.Floor(sizPic.Height * dRatio));

            return szReturn;
        }


        //trfファイルから情報を取得する
        private bool ReadTrf(string strFilePath, ref FileInfo usrInfo)
        {

            // Reads a Shift-JIS text file line by line. The 0-based line index selects each field,
            // and any exception gives false.
            try
            {
                // The .trf text is decoded as Shift-JIS. SaveText writes it back with the same
                // encoding.
                using (var sr = new StreamReader(strFilePath, Encoding.GetEncoding("shift_jis")))
                {
                    var strInfo = new List<string>();
                    while (!sr.EndOfStream)
                    {
                        strInfo.Add(sr.ReadLine());
                    }

                    if (strInfo.Count() < 11)
                    {
                        return false;
                    }

                    for (var i = strInfo.Count(); i < 59; i++)
                    {
                        strInfo.Add(string.Empty);
                    }

                    //読み取りはここで

                    usrInfo.TextInfo.PixelSize = strInfo[2];
                    usrInfo.TextInfo.BitNumber = strInfo[5];
                    // Non-numeric width or height text throws here, so the method returns false
                    // and no thumbnail is made.
                    usrInfo.TextInfo.Width = System.Convert.ToInt32(strInfo[6]);
                    usrInfo.TextInfo.Height = System.Convert.ToInt32(strInfo[7]);
                    usrInfo.TextInfo.Sensitivity = strInfo[8];
                    usrInfo.TextInfo.Latitude = strInfo[9];
                    if (strInfo[3] != string.Empty && strInfo[4] != string.Empty)
                    {
                        usrInfo.TextInfo.Resolution = strInfo[3] + " x " + strInfo[4];
                    }
                    else
                    {
                        usrInfo.TextInfo.Resolution = strInfo[3] + strInfo[4];
                    }
                    usrInfo.TextInfo.Date = strInfo[10];
                    usrInfo.TextInfo.CenterX = strInfo[40];
                    usrInfo.TextInfo.CenterY = strInfo[41];
                    usrInfo.TextInfo.Length = strInfo[43];
                    usrInfo.TextInfo.PrintDate = strInfo[21];
                    usrInfo.TextInfo.PrintGroupName = strInfo[23];
                    usrInfo.TextInfo.PrintSampleName = strInfo[19];
                    usrInfo.TextInfo.PrintSecond = strInfo[36];
                    usrInfo.TextInfo.PrintVoltage = strInfo[34];
                    usrInfo.TextInfo.PrintCurrent = strInfo[35];
                    usrInfo.TextInfo.PrintFree1 = strInfo[32];
                    usrInfo.TextInfo.PrintFree2 = strInfo[33];
                    usrInfo.TextInfo.PrintFree3 = strInfo[58];

                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        //infファイルから情報を取得する
        private bool ReadInf(string strFilePath, ref FileInfo usrInfo)
        {
            try
            {
                using (var sr = new StreamReader(strFilePath, Encoding.GetEncoding("shift_jis")))
                {
                    var strInfo = new List<string>();
                    while (!sr.EndOfStream)
                    {
                        strInfo.Add(sr.ReadLine());
                    }

                    // At least 11 lines are required before indexes 2 to 10 are read.
                    if (strInfo.Count() < 11)
                    {
                        return false;
                    }

                    //読み取りはここで
                    usrInfo.TextInfo.PixelSize = strInfo[2];
                    usrInfo.TextInfo.BitNumber = strInfo[5];
                    usrInfo.TextInfo.Width = System.Convert.ToInt32(strInfo[7]);
                    usrInfo.TextInfo.Height = System.Convert.ToInt32(strInfo[6]);
                    usrInfo.TextInfo.Sensitivity = strInfo[8];
                    usrInfo.TextInfo.Latitude = strInfo[9];
                    usrInfo.TextInfo.Date = strInfo[10];
                    if (strInfo[3] != string.Empty && strInfo[4] != string.Empty)
                    {
                        usrInfo.TextInfo.Resolution = strInfo[4] + " x " + strInfo[3];
                    }
                    else
                    {
                        usrInfo.TextInfo.Resolution = strInfo[4] + strInfo[3];
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        //tryファイル読み込み
        private bool ReadTry(string sFilePath, int iWidth, int iHeight, int iBit, out byte[] bytImage)
        {
            // The output is null until reading succeeds, and callers check the return value before
            // using it.
            bytImage = null;

            //FileStreamで読み込む
            try
            {
                //FileStream 型のインスタンスを生成
                using (var ofstrm = new FileStream(sFilePath, FileMode.Open, FileAccess.Read))
                {
                    //BinaryReader 型(raw型)にキャスト
                    var bnrdr = new BinaryReader(ofstrm);

                    //読込みたいbyte数で配列の長さを型式に合わせて確保
                    byte[] bytFile = new byte[iWidth * iHeight * (iBit == 8 ? 1 : 2)];
                    
                    //データ配列にRead(配列に読み込んだバイト数)
                    bnrdr.Read(bytFile, 0, bytFile.Length);

                    //byte型から16bit配列に２バイト抜きで変換
                    if (iBit != 8) { this.ChangeToByteArray(ref bytFile); }

                    // The result is copied into a new array, with one byte per pixel whatever the
                    // source depth.
                    bytImage = new byte[bytFile.Count()];
                    bytFile.CopyTo(bytImage, 0);
                }

                return true;
            }
            catch
            {
                return false;
            }



        }

        //imgファイル読み込み
        private bool ReadImg(string sFilePath, int iWidth, int iHeight, int iBit, out byte[] bytImage)
        {
            // The output stays null on failure, and CreateBmpFromImg then returns null.
            bytImage = null;

            //FileStreamで読み込む
            try
            {
                //FileStream 型のインスタンスを生成
                using (var ofstrm = new FileStream(sFilePath, FileMode.Open, FileAccess.Read))
                {
                    //BinaryReader 型(raw型)にキャスト
                    var bnrdr = new BinaryReader(ofstrm);

                    //読込みたいbyte数で配列の長さを型式に合わせて確保
                    var bytFile = new byte[iWidth * iHeight * (iBit == 8 ? 1 : 2)];

                    //データ配列にRead(配列に読み込んだバイト数)
                    bnrdr.Read(bytFile, 0, bytFile.Length);


                    //byte型から16bit配列に２バイト抜きで変換
                    if (iBit != 8) { this.ChangeToByteArray(ref bytFile); }

                    //img->try配列順序変換
                    this.SwapToTry(ref bytFile, iWidth, iHeight);

                    // The result holds Width times Height bytes in row order.
                    bytImage = new byte[bytFile.Count()];
                    bytFile.CopyTo(bytImage, 0);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reorders a column-major buffer into row-major. For example, with width 3 and height 2,
        /// input positions 0 to 5 land at 0, 3, 1, 4, 2, 5.
        /// </summary>
        private void SwapToTry(ref byte[] bytImage, int intWidth, int intHeight)
        {
            var bytNew = new byte[bytImage.Count()];

            var j = 0;
            // The outer loop walks columns, and the inner loop walks rows, while reading the
            // source in order.
            for (var x = 0; x < intWidth; x++)
            {
                for (var y = 0; y < intHeight; y++)
                {
                    // Row-major target index for pixel (x, y).
                    var i = y * intWidth + x;
                    bytNew[i] = bytImage[j];
                    j++;
                }
            }

            bytImage = bytNew;
        }

        /// <summary>
        /// ２byte配列をバイナリ形式に一つおきの値で変換
        /// </summary>
        private void ChangeToByteArray(ref byte[] bytImage)
        {
            // Each 2-byte sample becomes one byte. The result is half the length, and an odd
            // trailing byte is dropped.
            var bytDest = new byte[bytImage.Count() / 2];
            for (long i = 0; i < bytDest.Count(); i++)
            {
                // Floor((hi*256 + lo) / 256) equals the first byte of the pair, so only the high
                // byte is kept. For example, 0x12, 0x34 gives 4660 / 256 = 18.2, which becomes 18
                // (0x12).
                bytDest[i] = (byte)Math.Floor((bytImage[i * 2] * 256 + bytImage[i * 2 + 1]) / 256d);
            }
            bytImage = new byte[bytDest.Count()];
            bytDest.CopyTo(bytImage, 0);
        }

        /// <summary>
        /// Wraps an 8-bit buffer, already padded to a width that is a multiple of 4, in an 8bpp
        /// indexed bitmap with an inverted grey palette.
        /// </summary>
        private void ChangeToBitmap(byte[] bytImage, int intHeight, out Bitmap bmpPicture)
        {
            bmpPicture = null;

            // The width is taken from the buffer length, so any padding columns added by
            // FixWidthFourMultiple become part of the bitmap.
            var intWidth = bytImage.Count() / intHeight;
            bmpPicture = new Bitmap(intWidth, intHeight, PixelFormat.Format8bppIndexed);

            // Palette holds a copy, so it is edited here and assigned back below for the change to
            // take effect.
            var p = bmpPicture.Palette;

            // Inverted grey scale: index 0 is white and index 255 is black, so a higher value is
            // darker and zero padding shows as white.
            for (var i = 0; i < 256; i++)
            {
                p.Entries[i] = Color.FromArgb(255 - i, 255 - i, 255 - i);
            }

            bmpPicture.Palette = p;
            // Locks the pixels for a direct write. The buffer must have Width times Height bytes.
            var tmpData = bmpPicture.LockBits(new Rectangle(0, 0, intWidth, intHeight), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            // One block copy is correct only because each row's length is a multiple of 4, so the
            // stride equals the width with no gap between rows.
            Marshal.Copy(bytImage, 0, tmpData.Scan0, bytImage.Count());
            bmpPicture.UnlockBits(tmpData);

        }

        /// <summary>
        /// 配列をつめて幅が4の倍数になるようにする
        /// </summary>
        private void FixWidthFourMultiple(ref byte[] bytImage, int iWidth, int iHeight)
        {
            // Inserts zero bytes after each row so the row length becomes a multiple of 4, which
            // is the row stride of an 8bpp bitmap.
            var lstImage = new List<byte>();
            lstImage.AddRange(bytImage);

            //挿入数
            var iAddCount = 4 - iWidth % 4;
            // A width that is already a multiple of 4 gives 4 - 0 = 4, meaning nothing needs
            // inserting.
            if (iAddCount == 4) { return; }//補間の必要があるかの確認

            // For example, width 5 and height 2 gives 3 zeros inserted at 5, 6, 7 and then at 13,
            // 14, 15. The loop stops at 2 × 8 = 16, leaving 2 rows of 8 bytes.
            for (var j = iWidth; j < iHeight * (iWidth + iAddCount); j = j + iWidth)
            {
                for (var i = 1; i <= iAddCount; i++)
                {
                    lstImage.Insert(j, 0);
                    j++;
                }
            }

            bytImage = lstImage.ToArray();
        }

        /// <summary>
        /// Builds the frame, picture box and label for one entry and places them in pnlBase, always
        /// on the UI thread.
        /// </summary>
        private void CreateControls(ref FileInfo uFileInfo, int iIndex)
        {
            // Called from the worker thread, so it re-invokes itself on the UI thread and blocks
            // until the controls exist.
            if (this.InvokeRequired)
            {
                var d = new CreateControlsDelegate(this.CreateControls);
                this.Invoke(d, uFileInfo, iIndex);
                return;
            }
            // Layout is suspended while the three controls are created and sized, and resumed
            // without an immediate layout pass.
            this.SuspendLayout();
            uFileInfo.pnlFrame = this.CreatePanel(iIndex);
            uFileInfo.pctImage = this.CreatePictureBox(iIndex, uFileInfo.pnlFrame);
            uFileInfo.lblFileName = this.CreateLabel(iIndex, uFileInfo.pnlFrame);
            this.SetControls(ref uFileInfo, iIndex);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The frame panel. Its Tag holds the list index the click handlers read, so the Tag must
        /// match the entry's position in mlstFileInfo.
        /// </summary>
        private Panel CreatePanel(int iIndex)
        {
            var objPanel = new Panel();
            objPanel.Name = TextString.PanelName + iIndex.ToString();
            objPanel.BackColor = this.mclsSetting.FrameNormal;
            objPanel.BorderStyle = BorderStyle.FixedSingle;
            // The index is stored boxed as an int, and Frame_MouseClick unboxes it with (int).
            objPanel.Tag = iIndex;
            objPanel.MouseClick += this.Frame_MouseClick;
            objPanel.MouseDoubleClick += this.Frame_MouseDoubleClick;
            return objPanel;
        }

        /// <summary>
        /// The picture box is added to the frame and gets the same Tag and click handlers, so
        /// clicks on the image select the frame.
        /// </summary>
        private PictureBox CreatePictureBox(int iIndex, Panel pnl)
        {
            var objPictureBox = new PictureBox();
            objPictureBox.Name = TextString.PicBoxName + iIndex.ToString();
            objPictureBox.BorderStyle = BorderStyle.FixedSingle;
            objPictureBox.BackColor = this.mclsSetting.PicBoxBackGround;
            objPictureBox.Tag = iIndex;
            objPictureBox.MouseClick += this.Frame_MouseClick;
            objPictureBox.MouseDoubleClick += this.Frame_MouseDoubleClick;
            // It becomes a child of the frame, so it moves with the frame.
            pnl.Controls.Add(objPictureBox);
            return objPictureBox;
        }

        /// <summary>
        /// The file-name label is also a child of the frame, with the same Tag and click handlers.
        /// </summary>
        private Label CreateLabel(int iIndex, Panel pnl)
        {
            var objLabel = new Label();
            objLabel.Name = TextString.LabelName + iIndex.ToString();
            // A fixed size from GetLabelSize keeps long file names from widening the label past
            // the picture.
            objLabel.AutoSize = false;
            objLabel.Tag = iIndex;
            objLabel.MouseClick += this.Frame_MouseClick;
            objLabel.MouseDoubleClick += this.Frame_MouseDoubleClick;
            pnl.Controls.Add(objLabel);
            return objLabel;
        }

        /// <summary>
        /// Applies sizes, positions, text and the thumbnail, then adds the frame to pnlBase at its
        /// grid position.
        /// </summary>
        private void SetControls(ref FileInfo uFileInfo, int iIndex)
        {
            //Label
            uFileInfo.lblFileName.Size = this.mclsSetting.GetLabelSize();
            uFileInfo.lblFileName.Location = this.mclsSetting.GetLabelPos(); ;
            uFileInfo.lblFileName.Text = Path.GetFileName(uFileInfo.strFilePath);
            uFileInfo.lblFileName.TextAlign = ContentAlignment.MiddleCenter;

            //pictureBox
            uFileInfo.pctImage.Size = this.mclsSetting.GetPicSize();
            uFileInfo.pctImage.Location = this.mclsSetting.GetPicPos();
            // Stretch only applies when configured. Otherwise the picture box keeps its default
            // size mode and the thumbnail already fits inside it.
            if (this.mclsSetting.blnIsStretch)
            {
                uFileInfo.pctImage.SizeMode = PictureBoxSizeMode.StretchImage;
            }
            uFileInfo.pctImage.Image = uFileInfo.bmpPicture;

            //frame
            uFileInfo.pnlFrame.Visible = false;
            // The frame stays hidden while it is added and sized, so it does not appear at the
            // wrong size or place.
            this.pnlBase.Controls.Add(uFileInfo.pnlFrame);
            uFileInfo.pnlFrame.Size = this.mclsSetting.GetFrameSize();

            // The position is computed from the index and the current width of pnlBase, the same
            // way ResetFramePos does it.
            uFileInfo.pnlFrame.Location = this.GetFramePoint(iIndex);

            //表示
            uFileInfo.pnlFrame.Visible = true;
        }

        /// <summary>
        /// Flows frames left to right in rows that fit pnlBase's width. For example, with a 500 px
        /// panel, a 17 px scroll bar, 106 px frames and a margin of 15, there are 3 columns, and
        /// index 4 lands at (136, 136 + scroll offset).
        /// </summary>
        private Point GetFramePoint(int iIndex)
        {
            var pntRet = new Point(0, 0);

            var sizPnlBase = this.pnlBase.Size;
            // The scroll bar width plus 2 px is reserved, so frames do not go under the vertical
            // scroll bar.
            var sizPnlMyself = new Size(sizPnlBase.Width - (SystemInformation.VerticalScrollBarWidth + 2), this.pnlBase.Size.Height);

            var sizFrame = this.mclsSetting.GetFrameSize();
            var iMarginFrame = this.mclsSetting.GetFrameMargin();

            // Columns are counted as how many frame-plus-margin widths fit. For example, floor(481
            // / 121) = 3.
            var iSideNum = (int)Math.Floor(sizPnlMyself.Width / (double)(sizFrame.Width + iMarginFrame));
            // At least one column, so a very narrow panel still lays frames out one per row
            // without dividing by zero.
            iSideNum = Math.Max(iSideNum, 1);

            // Row and column from the index. For example, index 4 with 3 columns gives row 1,
            // column 1.
            var iLevel = (int)Math.Floor((double)iIndex / iSideNum);
            var iColumn = iIndex % iSideNum;

            // Adds the current scroll offset, which is zero or negative, because control locations
            // in a scrolled panel are relative to the visible area.
            pntRet.Y = iMarginFrame + (sizFrame.Height + iMarginFrame) * iLevel + pnlBase.AutoScrollPosition.Y;

            //左上合わせ
            pntRet.X = iMarginFrame + (sizFrame.Width + iMarginFrame) * iColumn;
            return pntRet;
        }

        #endregion

        #region パネル

        /// <summary>
        /// Shared by the frame, picture and label. The clicked control's Tag gives the entry index,
        /// and holding Shift adds to the selection.
        /// </summary>
        private void Frame_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                bool blnShift;
                // ModifierKeys gives the state of the modifier keys at the moment of the click.
                if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    blnShift = true;
                }
                else
                {
                    blnShift = false;
                }

                var objControls = (Control)sender;
                // Every control that uses this handler stores an int index in Tag.
                var intTag = (int)objControls.Tag;

                this.SelectFrame(intTag, blnShift);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Opening a file by double-click uses the same Tag index as selection.
        /// </summary>
        private void Frame_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                Control objControls = (Control)sender;
                var intTag = (int)objControls.Tag;

                this.OpenFile(intTag);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        //選択
        private void SelectFrame(int iIndex, bool isShift)
        {
            //表示の処理
            //前のやつ消す
            if (this.mintSelectedIndex != -1 && this.mintSelectedIndex < this.mlstFileInfo.Count())
            {
                // A click without Shift returns every previously selected frame to the normal
                // colour, because the selection list is cleared below.
                if (!isShift)
                {
                    foreach (var i in mlstSelectIndex)
                    {
                        this.mlstFileInfo[i].pnlFrame.BackColor = this.mclsSetting.FrameNormal;
                    }
                }
                else
                {
                    // A click with Shift keeps the earlier selection visible in the lighter
                    // colour, and only the newest frame gets FrameSelected.
                    foreach (var i in mlstSelectIndex)
                    {
                        this.mlstFileInfo[i].pnlFrame.BackColor = this.mclsSetting.FrameSelectedLight;
                    }
                }

            }

            //新しいやつ点灯
            this.mlstFileInfo[iIndex].pnlFrame.BackColor = this.mclsSetting.FrameSelected;
            this.ClearDataGridViewValue();
            this.SetInfoText(iIndex);
            this.lblStatusFilePath.Text = this.mlstFileInfo[iIndex].strFilePath;
            this.mintSelectedIndex = iIndex;

            // The list is cleared before the add, so a click without Shift leaves exactly this one
            // index selected.
            if (!isShift)
            {
                this.mlstSelectIndex.Clear();
            }
            this.mlstSelectIndex.Add(iIndex);


        }

        //ファイルを開く
        private void OpenFile(int iIndex)
        {
            // The image file is opened, not its text file.
            var strFilePath = this.mlstFileInfo[iIndex].strFilePath;


            try
            {
                // Opens the file with the program the shell associates with its extension.
                // Failures are silently ignored.
                System.Diagnostics.Process.Start(strFilePath);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Blanks column 1 of every row and leaves the titles alone.
        /// </summary>
        private void ClearDataGridViewValue()
        {
            var Col = 1;
            var Row = this.dgvInfo.RowCount;
            for (var i = 0; i < Row; i++)
            {
                this.dgvInfo.Rows[i].Cells[Col].Value = string.Empty;
            }

        }

        /// <summary>
        /// Rebuilds the grid and fills column 1 from the entry's TextInfo. It also decides which
        /// print rows are editable.
        /// </summary>
        private void SetInfoText(int iIndex)
        {
            // Resets the rows first, so styles and read-only flags from the previous selection do
            // not carry over.
            this.InitDataGridView();
            var i = 1;


            this.dgvInfo.Rows[(int)enmViewRowNum.FileName].Cells[i].Value = Path.GetFileName(this.mlstFileInfo[iIndex].strFilePath);
            // Replaces each doubled backslash with a single one in the displayed path.
            this.dgvInfo.Rows[(int)enmViewRowNum.FilePath].Cells[i].Value = this.mlstFileInfo[iIndex].strFilePath.Replace("\\\\", "\\");
            string strTemp;
            // -1 from TextInfo.Clear means the size was never read, so an empty cell is shown
            // instead of -1.
            if (this.mlstFileInfo[iIndex].TextInfo.Width == -1) { strTemp = string.Empty; } else { strTemp = this.mlstFileInfo[iIndex].TextInfo.Width.ToString(); };
            this.dgvInfo.Rows[(int)enmViewRowNum.Width].Cells[i].Value = strTemp;
            if (this.mlstFileInfo[iIndex].TextInfo.Height == -1) { strTemp = string.Empty; } else { strTemp = this.mlstFileInfo[iIndex].TextInfo.Height.ToString(); };
            this.dgvInfo.Rows[(int)enmViewRowNum.Height].Cells[i].Value = strTemp;
            this.dgvInfo.Rows[(int)enmViewRowNum.Resolution].Cells[i].Value = this.mlstFileInfo[iIndex].TextInfo.Resolution;
            this.dgvInfo.Rows[(int)enmViewRowNum.PixelSize].Cells[i].Value = this.mlstFileInfo[iIndex].TextInfo.PixelSize;
            this.dgvInfo.Rows[(int)enmViewRowNum.BitNumber].Cells[i].Value = this.mlstFileInfo[iIndex].TextInfo.BitNumber;
            this.dgvInfo.Rows[(int)enmViewRowNum.Latitude].Cells[i].Value = this.mlstFileInfo[iIndex].TextInfo.Latitude;
            this.dgvInfo.Rows[(int)enmViewRowNum.Sensitivity].Cells[i].Value = this.mlstFileInfo[iIndex].TextInfo.Sensitivity;
            this.dgvInfo.Rows[(int)enmViewRowNum.Date].Cells[i].Value = this.mlstFileInfo[iIndex].TextInfo.Date;
            
            //中心点
            var X = this.mlstFileInfo[iIndex].TextInfo.CenterX;
            var Y = this.mlstFileInfo[iIndex].TextInfo.CenterY;
            // The centre is shown as "(x, y)" only when both parts are present.
            if (X == string.Empty || Y == string.Empty) {
                strTemp = string.Empty;
            } else {
                strTemp = "(" + X + ", " + Y + ")";
            };
            this.dgvInfo.Rows[(int)enmViewRowNum.Center].Cells[i].Value = strTemp;
            // Length is shown with 3 decimals. For example, "12.3456" becomes "12.346". Text that
            // is not a number throws, and Frame_MouseClick shows the error.
            this.dgvInfo.Rows[(int)enmViewRowNum.Length].Cells[i].Value = this.TextFigureFormat(this.mlstFileInfo[iIndex].TextInfo.Length, 3);
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintDate].Cells[i].Value = this.mlstFileInfo[iIndex].TextInfo.PrintDate;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintGroup].Cells[i].Value = this.mlstFileInfo[iIndex].TextInfo.PrintGroupName;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintSample].Cells[i].Value = this.mlstFileInfo[iIndex].TextInfo.PrintSampleName;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintSecond].Cells[i].Value = this.mlstFileInfo[iIndex].TextInfo.PrintSecond;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintVoltage].Cells[i].Value = this.mlstFileInfo[iIndex].TextInfo.PrintVoltage;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintCurrent].Cells[i].Value = this.mlstFileInfo[iIndex].TextInfo.PrintCurrent;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintFree1].Cells[i].Value = this.mlstFileInfo[iIndex].TextInfo.PrintFree1;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintFree2].Cells[i].Value = this.mlstFileInfo[iIndex].TextInfo.PrintFree2;
            this.dgvInfo.Rows[(int)enmViewRowNum.PrintFree3].Cells[i].Value = this.mlstFileInfo[iIndex].TextInfo.PrintFree3;

            // The extension is compared as it stands below, without lowercasing.
            var strExt = Path.GetExtension(this.mlstFileInfo[iIndex].strFilePath);

            // Rows FileName through Length (0 to 11) are always read-only.
            for (var j = 0; j < (int)enmViewRowNum.PrintDate; j++)
            {
                this.dgvInfo.Rows[j].Cells[1].ReadOnly = true;
            }
            // Print rows 12 to 20 are editable, and yellow, only for .try files, because SaveText
            // can only write to .trf files. For other files they are grey and locked.
            for (var j = (int)enmViewRowNum.PrintDate; j <= (int)enmViewRowNum.PrintFree3; j++)
            {
                if (strExt == TextString.ExtTry)
                {
                    this.dgvInfo.Rows[j].Cells[1].ReadOnly = false;
                    this.dgvInfo.Rows[j].Cells[1].Style.BackColor = this.mclrWriteEnabled;
                }
                else
                {
                    this.dgvInfo.Rows[j].Cells[1].ReadOnly = true;
                    this.dgvInfo.Rows[j].Cells[1].Style.BackColor = this.mclrWriteNoEnabled;
                }
            }

            this.dgvInfo.AutoResizeColumn(i);

        }

        #endregion

        #region バインド不可能コントロール用イベント

        /// <summary>
        /// Re-lays out the split container, the grid and the frames whenever the form is resized.
        /// </summary>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            try
            {
                this.ResizeControls();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// The width of pnlBase changes with the splitter, so the number of frames per row is
        /// recomputed.
        /// </summary>
        private void splBase_SplitterMoved(object sender, SplitterEventArgs e)
        {
            try
            {
                this.ResetFramePos();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Dropped files and folders are loaded like a folder chosen from the menu, and are ignored
        /// during a load by StartLoadThread.
        /// </summary>
        private void pnlBase_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Only file-drop data carries a path array. Other dragged data is ignored.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] strFilePath = (string[])e.Data.GetData(DataFormats.FileDrop);
                    this.StartLoadThread(strFilePath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Any drag is accepted. Filtering happens on drop and in GetFileNamesInFolder.
        /// </summary>
        private void pnlBase_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                e.Effect = DragDropEffects.All;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        #endregion

        /// <summary>
        /// Saves the edited print fields of the selected entry into its .trf file, after the user
        /// confirms and while no load is running.
        /// </summary>
        private void btnSaveText_Click(object sender, EventArgs e)
        {
            // Saving during a load is blocked, because mlstFileInfo and mintSelectedIndex change
            // while loading.
            if (mIsLoading) { return; }
            if (mintSelectedIndex == -1) { return; }
            //拡張子確認
            var strExt = Path.GetExtension(GetSelectedTextFilePath()).ToLower();
            // GetSelectedTextFilePath returns the .bmp path itself, and .inf for .img files, so
            // only .try entries, saved to .trf, get past these checks.
            if (strExt == TextString.ExtBmp) { return; }
            if (strExt == TextString.ExtInf) { return; }


            // The file is only written after the user confirms with OK.
            if (MessageBox.Show(TextString.MesQesSaveText, "IPX Viewer", MessageBoxButtons.OKCancel) != DialogResult.OK) { return; }

            // SaveText returns false on any exception, which shows the failure message instead of
            // an error box.
            if (this.SaveText())
            {
                MessageBox.Show(TextString.MesSaveSuccessed, "IPX Viewer");
            }
            else
            {
                MessageBox.Show(TextString.MesSaveFailed, "IPX Viewer");
            }
        }

        /// <summary>
        /// Reads the text file, replaces the print lines with the grid values, writes it back in
        /// Shift-JIS and re-reads it into the selected entry.
        /// </summary>
        private bool SaveText()
        {
            try
            {
                var strSaveFilePath = this.GetSelectedTextFilePath();
                string nl;

                //拡張子確認
                var strExt = Path.GetExtension(strSaveFilePath).ToLower();
                // .trf files are written with CRLF line endings and .inf files with LF. Any other
                // extension returns false without writing.
                if (strExt == TextString.ExtTrf)
                {
                    nl = "\r\n";
                }
                else if (strExt == TextString.ExtInf)
                {
                    nl = "\n";
                }
                else
                {
                    return false;
                }

                var strTemp = new List<string>();

                // The whole file is read first, because it is rewritten in place with the same
                // path.
                using (var sr = new StreamReader(strSaveFilePath, Encoding.GetEncoding("shift_jis")))
                {
                    while (!sr.EndOfStream)
                    {
                        strTemp.Add(sr.ReadLine());
                    }
                }

                // Pads to 59 lines (0 to 58) so each print line index below exists, the same
                // padding as ReadTrf.
                for (var i = strTemp.Count(); i <= 58; i++)
                {
                    strTemp.Add(string.Empty);
                }

                // These line numbers must match the ones ReadTrf reads, or a saved value would
                // come back in a different field.
                strTemp[21] = (string)this.dgvInfo.Rows[(int)enmViewRowNum.PrintDate].Cells[1].Value;
                strTemp[23] = (string)this.dgvInfo.Rows[(int)enmViewRowNum.PrintGroup].Cells[1].Value;
                strTemp[19] = (string)this.dgvInfo.Rows[(int)enmViewRowNum.PrintSample].Cells[1].Value;
                strTemp[36] = (string)this.dgvInfo.Rows[(int)enmViewRowNum.PrintSecond].Cells[1].Value;
                strTemp[34] = (string)this.dgvInfo.Rows[(int)enmViewRowNum.PrintVoltage].Cells[1].Value;
                strTemp[35] = (string)this.dgvInfo.Rows[(int)enmViewRowNum.PrintCurrent].Cells[1].Value;
                strTemp[32] = (string)this.dgvInfo.Rows[(int)enmViewRowNum.PrintFree1].Cells[1].Value;
                strTemp[33] = (string)this.dgvInfo.Rows[(int)enmViewRowNum.PrintFree2].Cells[1].Value;
                strTemp[58] = (string)this.dgvInfo.Rows[(int)enmViewRowNum.PrintFree3].Cells[1].Value;

                // Overwrites the file. A newline is placed between lines but not after the last
                // one.
                using (var sr = new StreamWriter(strSaveFilePath, false, Encoding.GetEncoding("shift_jis")))
                {
                    for (var i = 0; i < strTemp.Count(); i++)
                    {
                        sr.Write(strTemp[i]);
                        // No trailing newline after the last line.
                        if (i != strTemp.Count() - 1)
                        {
                            sr.Write(nl);
                        }
                    }
                }

                // FileInfo is a class, so re-reading into this reference updates the list entry
                // itself.
                var objFileInfo = this.mlstFileInfo[this.mintSelectedIndex];

                // Re-parsing the saved file makes the grid and printouts use the text as written
                // to the file.
                if (strExt == TextString.ExtTrf)
                {
                    this.ReadTrf(strSaveFilePath, ref objFileInfo);
                } else
                {
                    this.ReadInf(strSaveFilePath, ref objFileInfo);
                }

                // Puts the same reference back, so the list holds the updated entry.
                this.mlstFileInfo[this.mintSelectedIndex] = objFileInfo;

                return true;
            } catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the path of the selected entry's text file: .trf for .try and .inf for .img. Any
        /// other extension returns the image path unchanged.
        /// </summary>
        private string GetSelectedTextFilePath()
        {
            var strRet = this.mlstFileInfo[this.mintSelectedIndex].strFilePath;
            var strExt = Path.GetExtension(strRet).ToLower();
            // The extension is lowercased, so ".TRY" also maps to .trf.
            switch (strExt)
            {
                case TextString.ExtTry:
                    strRet = Path.ChangeExtension(strRet, TextString.ExtTrf);
                    break;
                case TextString.ExtImg:
                    strRet = Path.ChangeExtension(strRet, TextString.ExtInf);
                    break;
                case TextString.ExtBmp:
                    break;
            }

            return strRet;

        }

        /// <summary>
        /// Asks the worker to stop. It finishes the current file first, then ends through
        /// RunWorkerCompleted.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                // Calling CancelAsync when the worker is idle is skipped.
                if (this.bgwLoad.IsBusy)
                {
                    //スレッド終了
                    this.bgwLoad.CancelAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Both menu items use the same pd_PrintPage layout, one through a preview and one through
        /// the printer.
        /// </summary>
        private void mnuPreview_Click(object sender, EventArgs e)
        {
            this.PrintPreview();
        }

        private void mnuPrint_Click(object sender, EventArgs e)
        {
            this.Print();
        }

        /// <summary>
        /// Prints the selected entries two per page, after the print dialog is confirmed.
        /// </summary>
        private void Print()
        {
            // Nothing to print without a selection. pd_PrintPage would otherwise index an empty
            // list.
            if (this.mlstSelectIndex.Count < 1) { return; }

            // Starts on page 1, which pd_PrintPage maps to selection entries 0 and 1.
            this.mintPrintPage = 1;

            var pd = new PrintDocument();
            pd.PrintPage += this.pd_PrintPage;

            PrintDialog pdg = new PrintDialog();//PrintDialog クラスのインスタンスを作成
            pdg.Document = pd;                 //印刷するドキュメントを指定

            //印刷を実行する
            if (pdg.ShowDialog() == DialogResult.OK)
            {
                pd.Print();
            }

        }

        /// <summary>
        /// Shows the same two-per-page layout in a preview window, then disposes the dialog and the
        /// document.
        /// </summary>
        private void PrintPreview()
        {
            if (this.mlstSelectIndex.Count < 1) { return; }

            this.mintPrintPage = 1;

            var pd = new PrintDocument();
            pd.PrintPage += this.pd_PrintPage;

            var ppd = new PrintPreviewDialog();//PrintPreviewDialog クラスのインスタンスを作成
            ppd.Document = pd;                 //印刷するドキュメントを指定

            //プレビューを表示する
            ppd.ShowDialog();
            ppd.Dispose();
            pd.Dispose();

        }

        /// <summary>
        /// Called once per page. It picks entries 2p-2 and 2p-1 of the selection for page p. For
        /// example, 5 selected items give pages (0, 1), (2, 3), (4, none).
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Offset of the top entry for this page.
            var iSelectBase = (this.mintPrintPage - 1) * 2;

            int iTopIndex, iBottomIndex;
            iTopIndex = this.mlstSelectIndex[iSelectBase];
            // The bottom half is empty (-1) when the selection has an odd count and this is the
            // last page.
            if (iSelectBase + 1 <= this.mlstSelectIndex.Count - 1) {
                iBottomIndex = this.mlstSelectIndex[iSelectBase + 1];
            }
            else
            {
                iBottomIndex = -1;
            }

            this.CreatePrintPage(ref e, iTopIndex, iBottomIndex);

            // More pages follow while selected items are left. For 5 items the checks are 2 < 5, 4
            // < 5, then 6 < 5 fails, so the counter resets to 1 for the next print or preview.
            if (this.mintPrintPage * 2 < this.mlstSelectIndex.Count())
            {
                this.mintPrintPage++;
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
                this.mintPrintPage = 1;
            }

        }

        /// <summary>
        /// Draws the top entry in the upper half and the bottom entry in the lower half. A negative
        /// index leaves that half blank.
        /// </summary>
        private void CreatePrintPage(ref PrintPageEventArgs e, int iIndexTop,int iIndexBottom)
        {
            //上半分
            if (iIndexTop >= 0)
            {
                this.CreatePrintPageHalf(ref e, iIndexTop, true);
            }

            //下半分
            if (iIndexBottom >= 0)
            {
                this.CreatePrintPageHalf(ref e, iIndexBottom, false);
            }
        }

        /// <summary>
        /// Lays out the text fields and the cropped image of one entry in half a page. Text uses
        /// 1/100-inch units and the image uses millimetres.
        /// </summary>
        private void CreatePrintPageHalf(ref PrintPageEventArgs e, int iIndex, bool isTop)
        {
            // For printer graphics, Display means 1/100 inch, the same unit as PageBounds, so the
            // positions below are in hundredths of an inch.
            e.Graphics.PageUnit = GraphicsUnit.Display;

            const float left = 30f;

            const float lineSpace = 22.00F;

            float top, secondHalfLeft, valLeft, secondHalfValLeft;
            
            // The right-hand column starts at the page's horizontal middle. For example, a page
            // 850 wide gives 425, with values 150 further right.
            secondHalfLeft = ((e.PageBounds.Left + e.PageBounds.Right) / 2);  //半分のところ
            valLeft = left + 150;
            secondHalfValLeft = secondHalfLeft + 150;

            if (isTop)
            {
                top = 25f;
            }
            else
            {
                // The bottom half starts at the vertical middle of the page. For example, a page
                // 1100 high gives 550.
                top = (e.PageBounds.Top + e.PageBounds.Bottom) / 2;
            }


            Font printFont = new Font("MS UI Gothic", 11);
            Brush printBrush = Brushes.Black;

            // A copy of the struct, since only its values are read.
            FileInfo.typTextInfo usrInfo = this.mlstFileInfo[iIndex].TextInfo;

            //ファイルパス                

            e.Graphics.DrawString(this.mlstFileInfo[iIndex].strFilePath, printFont, printBrush, left, top);

            string strTemp;

            //画像サイズ
            strTemp = string.Empty;
            // Physical size is pixels × millimetres per pixel. For example, 2000 × 1600 pixels at
            // 0.05 gives "100mm x 80mm".
            if (usrInfo.Width == -1) { strTemp = string.Empty; } else
            {
                // milliPerPix parses Resolution again on each access.
                var dTemp = usrInfo.Width * this.mlstFileInfo[iIndex].milliPerPix;
                strTemp =  dTemp.ToString() + "mm";
            }
            strTemp = strTemp + " x ";
            if (usrInfo.Height == -1) { strTemp = strTemp + string.Empty; } else {
                strTemp = strTemp + (usrInfo.Height * this.mlstFileInfo[iIndex].milliPerPix).ToString() + "mm";
            }
            e.Graphics.DrawString("Image Size", printFont, printBrush, left, top + (lineSpace * 1));
            e.Graphics.DrawString(": " + strTemp, printFont, printBrush, valLeft, top + (lineSpace * 1));

            //分解能
            if (this.mlstFileInfo[iIndex].milliPerPix == -1) { strTemp = string.Empty; } else {
                // Converted to micrometres. For example, 0.05 mm per pixel prints as 50.
                strTemp = (this.mlstFileInfo[iIndex].milliPerPix * 1000).ToString() + "micron m";
            }
            e.Graphics.DrawString("Resolution", printFont, printBrush, secondHalfLeft, top + (lineSpace * 1));
            e.Graphics.DrawString(": " + strTemp, printFont, printBrush, secondHalfValLeft, top + (lineSpace * 1));

            //日付                
            e.Graphics.DrawString("Time and Date", printFont, printBrush, left, top + (lineSpace * 2));
            e.Graphics.DrawString(": " + usrInfo.Date, printFont, printBrush, valLeft, top + (lineSpace * 2));

            //印刷用の日付
            e.Graphics.DrawString(TextString.PrintDateTitle, printFont, printBrush, left, top + (lineSpace * 3));
            e.Graphics.DrawString(": " + usrInfo.PrintDate, printFont, printBrush, valLeft, top + (lineSpace * 3));

            //グループ名
            e.Graphics.DrawString(TextString.PrintGroupNameTitle, printFont, printBrush, left, top + (lineSpace * 4));
            e.Graphics.DrawString(": " + usrInfo.PrintGroupName, printFont, printBrush, valLeft, top + (lineSpace * 4));

            //試料名
            e.Graphics.DrawString(TextString.PrintSampleNameTitle, printFont, printBrush, left, top + (lineSpace * 5));
            e.Graphics.DrawString(": " + usrInfo.PrintSampleName, printFont, printBrush, valLeft, top + (lineSpace * 5));

            //照射時間
            e.Graphics.DrawString(TextString.PrintSecondTitle, printFont, printBrush, secondHalfLeft, top + (lineSpace * 3));
            e.Graphics.DrawString(": " + usrInfo.PrintSecond, printFont, printBrush, secondHalfValLeft, top + (lineSpace * 3));

            //印加電圧
            e.Graphics.DrawString(TextString.PrintVoltageTitle, printFont, printBrush, secondHalfLeft, top + (lineSpace * 4));
            e.Graphics.DrawString(": " + usrInfo.PrintVoltage, printFont, printBrush, secondHalfValLeft, top + (lineSpace * 4));

            //印加電流
            e.Graphics.DrawString(TextString.PrintCurrentTitle, printFont, printBrush, secondHalfLeft, top + (lineSpace * 5));
            e.Graphics.DrawString(": " + usrInfo.PrintCurrent, printFont, printBrush, secondHalfValLeft, top + (lineSpace * 5));

            //フリー入力１（装置名）
            e.Graphics.DrawString(TextString.PrintFree1Title, printFont, printBrush, left, top + (lineSpace * 6));
            e.Graphics.DrawString(": " + usrInfo.PrintFree1, printFont, printBrush, valLeft, top + (lineSpace * 6));

            //フリー入力２（使用計算尺）
            e.Graphics.DrawString(TextString.PrintFree2Title, printFont, printBrush, left, top + (lineSpace * 7));
            e.Graphics.DrawString(": " + usrInfo.PrintFree2, printFont, printBrush, valLeft, top + (lineSpace * 7));

            //フリー入力３（使用X線フィルム）
            e.Graphics.DrawString(TextString.PrintFree3Title, printFont, printBrush, left, top + (lineSpace * 8));
            e.Graphics.DrawString(": " + usrInfo.PrintFree3, printFont, printBrush, valLeft, top + (lineSpace * 8));
            // The font is released before the image part, which needs no text.
            printFont.Dispose();

            //picture
            var strFilePath = this.mlstFileInfo[iIndex].strFilePath;

            // The print image is built again from the file rather than from the thumbnail, so it
            // has full resolution and is cropped around the centre point.
            var bmpPicture = this.GetPrintBitmap(strFilePath);
            if (bmpPicture == null) { return; }

            // One hundredth of an inch is 0.254 mm. It converts the text positions into
            // millimetres for the image.
            const float millimeterPerUnit = 0.254F; //単位（1/100インチ -> mm)

            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            // The image sits 9 text lines below top. For the top half that is (30 × 0.254, 223 ×
            // 0.254), or about 7.62 mm by 56.64 mm, drawn 120 × 80 mm.
            var objRect = new RectangleF(left * millimeterPerUnit, (top + (lineSpace * 9)) * millimeterPerUnit, this.msizPrintBmp.Width, this.msizPrintBmp.Height);
            e.Graphics.DrawImage(bmpPicture, objRect);
            bmpPicture.Dispose();
        }

        /// <summary>
        /// 印刷用画像作成
        /// </summary>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        private Bitmap GetPrintBitmap(string sFilePath)
        {
            // Uses a temporary entry, so the list entry's thumbnail is not touched.
            var objFileInfo = new FileInfo();
            objFileInfo.strFilePath = sFilePath;

            //値読み込み               
            if (!this.GetFileTextInfo(ref objFileInfo)) { return null; }

            //作成
            Bitmap bmp = this.CreateBmp(objFileInfo);

            //bmpが作れない時はいったん返す
            if (bmp == null) { return bmp; }
        
            //編集
            var pnt = this.GetCenterPoint(objFileInfo.TextInfo.CenterX, objFileInfo.TextInfo.CenterY, bmp);
            // Crops a region of msizPrintBmp millimetres around the centre. The method replaces
            // and disposes the bitmap passed in.
            this.CutPrintBitmap(ref bmp, pnt.X, pnt.Y, objFileInfo.milliPerPix);
 
            return bmp;
        }

        /// <summary>
        /// An empty centre value falls back to the middle of the image on that axis. Other text is
        /// parsed with Convert.ToInt32.
        /// </summary>
        private Point GetCenterPoint(string sCenterX, string sCenterY, Bitmap bmp)
        {
            Point pRet;
            int X, Y;

            // For example, a 2000-wide image with no CenterX gives X = 1000.
            if (sCenterX == string.Empty)
            {
                X = bmp.Width / 2; ;
            }
            else
            {
                X = Convert.ToInt32(sCenterX);
            }

            if (sCenterY == string.Empty)
            {
                Y = bmp.Height / 2; ;
            }
            else
            {
                Y = Convert.ToInt32(sCenterY);
            }

            pRet = new Point(X, Y);

            return pRet;
        }

        /// <summary>
        /// printBitmap作成
        /// </summary>
        private void CutPrintBitmap(ref Bitmap bmp, int iCenterX, int iCenterY, double dmilliPerPix)
        {

            //クロップする領域
            var iX = iCenterX;         //範囲の中心x座標
            // The crop size in pixels is the print size in millimetres divided by millimetres per
            // pixel. For example, 120 × 80 mm at 0.05 gives 2400 × 1600.
            var iY = iCenterY;         //範囲の中心y座標
            // Math.Round gives the nearest whole pixel count.
            var iWidth = (int)Math.Round(this.msizPrintBmp.Width / dmilliPerPix);     //範囲の幅
            var iHeight = (int)Math.Round(this.msizPrintBmp.Height / dmilliPerPix);     //範囲の高さ
            int iMuskWidth, iMuskHeight;
            iMuskWidth = iWidth;
            iMuskHeight = iHeight;
            // The crop rectangle is moved so it is centred on the centre point. For example, a
            // centre of (1000, 800) gives (-200, 0).
            iX -= iMuskWidth / 2;
            iY -= iMuskHeight / 2;
            // Clamped at the left and top edges, so (-200, 0) becomes (0, 0).
            iX = Math.Max(iX, 0);
            iY = Math.Max(iY, 0);
            // Also clamped at the right and bottom edges. For example, a 2000-wide image gives a
            // mask width of min(2400, 2000) = 2000.
            iMuskWidth = Math.Min(iMuskWidth, bmp.Width - iX);
            iMuskHeight = Math.Min(iMuskHeight, bmp.Height - iY);

            // Without a valid resolution (-1), the whole image is used at its own size.
            if(dmilliPerPix <= 0)
            {
                iX = 0;
                iY = 0;
                iMuskWidth = bmp.Width;
                iMuskHeight = bmp.Height;
                iWidth = bmp.Width;
                iHeight = bmp.Height;
            }

            // The region actually copied from the source image.
            var rect = new Rectangle(iX, iY, iMuskWidth, iMuskHeight);
            
            //切り取る
            Bitmap cloning = bmp.Clone(rect, PixelFormat.Format24bppRgb);

            //背景
            var newBmp = new Bitmap(iWidth, iHeight);

            // 合成する
            var Dist = System.Drawing.Graphics.FromImage(newBmp);//描画先

            // The copied region is centred in the full canvas. For example, 2400 wide with a
            // 2000-wide mask starts at 1200 - 1000 = 200, and the canvas outside it stays
            // transparent.
            var rect2 = new Rectangle(iWidth / 2 - iMuskWidth / 2, iHeight / 2 - iMuskHeight / 2, iMuskWidth, iMuskHeight);
            // 切り取った画像を描き込む
            Dist.DrawImage(cloning, rect2);

            //消す
            Dist.Dispose();
            cloning.Dispose();
            bmp.Dispose();


            // The caller's bitmap variable now points to the new canvas. The original was disposed
            // above.
            bmp = newBmp;

        }
        /// <summary>
        /// Builds the print image for the current selection and saves it to a fixed file path as a
        /// bitmap.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (this.mintSelectedIndex != -1)
            {
                var bmp = this.GetPrintBitmap(this.mlstFileInfo[this.mintSelectedIndex].strFilePath);
                if (bmp == null) { return; }
                // Writes the cropped print image, as GetPrintBitmap produces it, in BMP format.
                bmp.Save(@"C:\text.bmp");

            }

        }


        /// <summary>
        /// Reads the optional print titles from the PRINT section of setting.ini. Only non-empty
        /// values replace the Lang defaults.
        /// </summary>
        private void ReadPrintTitle()
        {
            const string strSection = "PRINT";
            const string strDefault = "";

            // An empty default means a missing key keeps the current title.
            var strReturn = clsIniFile.GetString(strSection, "TitleDate", strDefault, this.mstrIniFilePath);
            if (strReturn != string.Empty) { TextString.PrintDateTitle = strReturn; }

            strReturn = clsIniFile.GetString(strSection, "TitleGroup", strDefault, this.mstrIniFilePath);
            if (strReturn != string.Empty) { TextString.PrintGroupNameTitle = strReturn; }

            strReturn = clsIniFile.GetString(strSection, "TitleSample", strDefault, this.mstrIniFilePath);
            if (strReturn != string.Empty) { TextString.PrintSampleNameTitle = strReturn; }

            strReturn = clsIniFile.GetString(strSection, "TitleSecond", strDefault, this.mstrIniFilePath);
            if (strReturn != string.Empty) { TextString.PrintSecondTitle = strReturn; }

            strReturn = clsIniFile.GetString(strSection, "TitleVolt", strDefault, this.mstrIniFilePath);
            if (strReturn != string.Empty) { TextString.PrintVoltageTitle = strReturn; }

            strReturn = clsIniFile.GetString(strSection, "TitleCurrent", strDefault, this.mstrIniFilePath);
            if (strReturn != string.Empty) { TextString.PrintCurrentTitle = strReturn; }

            strReturn = clsIniFile.GetString(strSection, "TitleFree1", strDefault, this.mstrIniFilePath);
            if (strReturn != string.Empty) { TextString.PrintFree1Title = strReturn; }

            strReturn = clsIniFile.GetString(strSection, "TitleFree2", strDefault, this.mstrIniFilePath);
            if (strReturn != string.Empty) { TextString.PrintFree2Title = strReturn; }

            strReturn = clsIniFile.GetString(strSection, "TitleFree3", strDefault, this.mstrIniFilePath);
            if (strReturn != string.Empty) { TextString.PrintFree3Title = strReturn; }

            return;

        }

    }
}
