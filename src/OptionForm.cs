/*
 * A modal options dialog that exposes each setting as a typed property backed by one control, so
 * the caller copies values in, shows the form, and reads them back when it closes with OK. The
 * NumRod control also caps the unit-point control, so NumRod must be set before UnitPoint.
 * Otherwise a unit point above the rod spinner's default ceiling of 100 is rejected when the
 * setter runs.
 */
using System;
using System.Windows.Forms;

namespace Soroban
{
    /// <summary>
    /// オプション設定画面
    /// </summary>
    public class OptionForm : Form
    {
        /// <summary>
        /// OptionForm クラスのインスタンスを初期化する
        /// </summary>
        public OptionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 算盤の桁数を設定，取得する
        /// </summary>
        public int NumRod
        {
            get { return (int)this.numericUpDownNumRod.Value; }
            set { this.numericUpDownNumRod.Value = value; }
        }

        /// <summary>
        /// 単位の点の初期位置を設定，取得する
        /// </summary>
        public int UnitPoint
        {
            // NumericUpDown throws ArgumentOutOfRangeException for values outside 1 to the rod
            // count, so this setter does not clamp.
            get { return (int)this.numericUpDownUnitPoint.Value; }
            set { this.numericUpDownUnitPoint.Value = value; }
        }

        /// <summary>
        /// カウンターの種類（Settings.CounterImageIndex と同じ順）を設定，取得する
        /// </summary>
        public int CounterImageIndex
        {
            get { return this.comboBoxCounter.SelectedIndex; }
            // The combo box holds five entries, so only -1 to 4 are accepted. The getter returns
            // -1 when nothing is selected.
            set { this.comboBoxCounter.SelectedIndex = value; }
        }

        /// <summary>
        /// アニメーションの間隔（単位：ms）を設定，取得する
        /// </summary>
        public int AnimationInterval
        {
            get { return (int)this.numericUpDownAnimationInterval.Value; }
            set { this.numericUpDownAnimationInterval.Value = value; }
        }

        /// <summary>
        /// 単位の点を常時表示するかを設定，取得する
        /// </summary>
        public bool UnitPointAlwaysVisible
        {
            get { return this.checkBoxUnitPointAlwaysVisible.Checked; }
            set { this.checkBoxUnitPointAlwaysVisible.Checked = value; }
        }

        /// <summary>
        /// メイン画面を常に前面に表示するかを設定，取得する（この画面自身の TopMost ではない）
        /// </summary>
        public new bool TopMost
        {
            get { return this.checkBoxTopMost.Checked; }
            set { this.checkBoxTopMost.Checked = value; }
        }

        /// <summary>
        /// 平方根計算方法の選択インデックス（0 - 倍根法, 1 - 半平方法）を設定，取得する
        /// </summary>
        public int SquareRootMethodIndex
        {
            get { return this.comboBoxSquareRootMethod.SelectedIndex; }
            set { this.comboBoxSquareRootMethod.SelectedIndex = value; }
        }

        /// <summary>
        /// 桁数が変わったときに、単位の点の上限を桁数に合わせる
        /// </summary>
        /// <param name="sender">イベントの呼び出し元</param>
        /// <param name="e">イベントの引数</param>
        private void numericUpDownNumRod_ValueChanged(object sender, EventArgs e)
        {
            // When the rod count drops below the current unit point, lowering Maximum also pulls
            // the unit point's Value down to the new limit.
            this.numericUpDownUnitPoint.Maximum = this.numericUpDownNumRod.Value;
        }

        /// <summary>
        /// AcceptButton and CancelButton carry OK and Cancel DialogResults, so Enter and Esc close
        /// the dialog with those results.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionForm));
            this.labelNumRod = new System.Windows.Forms.Label();
            this.numericUpDownNumRod = new System.Windows.Forms.NumericUpDown();
            this.labelUnitPoint = new System.Windows.Forms.Label();
            this.numericUpDownUnitPoint = new System.Windows.Forms.NumericUpDown();
            this.labelCounter = new System.Windows.Forms.Label();
            this.comboBoxCounter = new System.Windows.Forms.ComboBox();
            this.labelAnimationInterval = new System.Windows.Forms.Label();
            this.numericUpDownAnimationInterval = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUnitPointAlwaysVisible = new System.Windows.Forms.CheckBox();
            this.checkBoxTopMost = new System.Windows.Forms.CheckBox();
            this.labelSquareRootMethod = new System.Windows.Forms.Label();
            this.comboBoxSquareRootMethod = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumRod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUnitPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAnimationInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // labelNumRod
            // 
            this.labelNumRod.AutoSize = true;
            this.labelNumRod.Location = new System.Drawing.Point(12, 15);
            this.labelNumRod.Name = "labelNumRod";
            resources.ApplyResources(this.labelNumRod, "labelNumRod");
            // 
            // numericUpDownNumRod
            // 
            this.numericUpDownNumRod.Location = new System.Drawing.Point(200, 12);
            this.numericUpDownNumRod.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownNumRod.Name = "numericUpDownNumRod";
            this.numericUpDownNumRod.Size = new System.Drawing.Size(150, 20);
            this.numericUpDownNumRod.ValueChanged += new System.EventHandler(this.numericUpDownNumRod_ValueChanged);
            // 
            // labelUnitPoint
            // 
            this.labelUnitPoint.AutoSize = true;
            this.labelUnitPoint.Location = new System.Drawing.Point(12, 45);
            this.labelUnitPoint.Name = "labelUnitPoint";
            resources.ApplyResources(this.labelUnitPoint, "labelUnitPoint");
            // 
            // numericUpDownUnitPoint
            // 
            this.numericUpDownUnitPoint.Location = new System.Drawing.Point(200, 42);
            this.numericUpDownUnitPoint.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownUnitPoint.Name = "numericUpDownUnitPoint";
            this.numericUpDownUnitPoint.Size = new System.Drawing.Size(150, 20);
            // 
            // labelCounter
            // 
            this.labelCounter.AutoSize = true;
            this.labelCounter.Location = new System.Drawing.Point(12, 75);
            this.labelCounter.Name = "labelCounter";
            resources.ApplyResources(this.labelCounter, "labelCounter");
            // 
            // comboBoxCounter
            // 
            this.comboBoxCounter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCounter.Items.AddRange(new object[] {
            resources.GetString("comboBoxCounter.Items"),
            resources.GetString("comboBoxCounter.Items1"),
            resources.GetString("comboBoxCounter.Items2"),
            resources.GetString("comboBoxCounter.Items3"),
            resources.GetString("comboBoxCounter.Items4")});
            this.comboBoxCounter.Location = new System.Drawing.Point(200, 72);
            this.comboBoxCounter.Name = "comboBoxCounter";
            this.comboBoxCounter.Size = new System.Drawing.Size(150, 21);
            // 
            // labelAnimationInterval
            // 
            this.labelAnimationInterval.AutoSize = true;
            this.labelAnimationInterval.Location = new System.Drawing.Point(12, 105);
            this.labelAnimationInterval.Name = "labelAnimationInterval";
            resources.ApplyResources(this.labelAnimationInterval, "labelAnimationInterval");
            // 
            // numericUpDownAnimationInterval
            // 
            this.numericUpDownAnimationInterval.Location = new System.Drawing.Point(200, 102);
            this.numericUpDownAnimationInterval.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownAnimationInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownAnimationInterval.Name = "numericUpDownAnimationInterval";
            this.numericUpDownAnimationInterval.Size = new System.Drawing.Size(150, 20);
            // 
            // checkBoxUnitPointAlwaysVisible
            // 
            this.checkBoxUnitPointAlwaysVisible.AutoSize = true;
            this.checkBoxUnitPointAlwaysVisible.Location = new System.Drawing.Point(12, 132);
            this.checkBoxUnitPointAlwaysVisible.Name = "checkBoxUnitPointAlwaysVisible";
            resources.ApplyResources(this.checkBoxUnitPointAlwaysVisible, "checkBoxUnitPointAlwaysVisible");
            // 
            // checkBoxTopMost
            // 
            this.checkBoxTopMost.AutoSize = true;
            this.checkBoxTopMost.Location = new System.Drawing.Point(12, 162);
            this.checkBoxTopMost.Name = "checkBoxTopMost";
            resources.ApplyResources(this.checkBoxTopMost, "checkBoxTopMost");
            // 
            // labelSquareRootMethod
            // 
            this.labelSquareRootMethod.AutoSize = true;
            this.labelSquareRootMethod.Location = new System.Drawing.Point(12, 195);
            this.labelSquareRootMethod.Name = "labelSquareRootMethod";
            resources.ApplyResources(this.labelSquareRootMethod, "labelSquareRootMethod");
            // 
            // comboBoxSquareRootMethod
            // 
            this.comboBoxSquareRootMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSquareRootMethod.Items.AddRange(new object[] {
            resources.GetString("comboBoxSquareRootMethod.Items"),
            resources.GetString("comboBoxSquareRootMethod.Items1")});
            this.comboBoxSquareRootMethod.Location = new System.Drawing.Point(200, 192);
            this.comboBoxSquareRootMethod.Name = "comboBoxSquareRootMethod";
            this.comboBoxSquareRootMethod.Size = new System.Drawing.Size(150, 21);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(194, 230);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            resources.ApplyResources(this.buttonOK, "buttonOK");
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(275, 230);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            // 
            // OptionForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(362, 265);
            this.Controls.Add(this.labelNumRod);
            this.Controls.Add(this.numericUpDownNumRod);
            this.Controls.Add(this.labelUnitPoint);
            this.Controls.Add(this.numericUpDownUnitPoint);
            this.Controls.Add(this.labelCounter);
            this.Controls.Add(this.comboBoxCounter);
            this.Controls.Add(this.labelAnimationInterval);
            this.Controls.Add(this.numericUpDownAnimationInterval);
            this.Controls.Add(this.checkBoxUnitPointAlwaysVisible);
            this.Controls.Add(this.checkBoxTopMost);
            this.Controls.Add(this.labelSquareRootMethod);
            this.Controls.Add(this.comboBoxSquareRootMethod);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumRod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUnitPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAnimationInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label labelNumRod;
        private NumericUpDown numericUpDownNumRod;
        private Label labelUnitPoint;
        private NumericUpDown numericUpDownUnitPoint;
        private Label labelCounter;
        private ComboBox comboBoxCounter;
        private Label labelAnimationInterval;
        private NumericUpDown numericUpDownAnimationInterval;
        private CheckBox checkBoxUnitPointAlwaysVisible;
        private CheckBox checkBoxTopMost;
        private Label labelSquareRootMethod;
        private ComboBox comboBoxSquareRootMethod;
        private Button buttonOK;
        private Button buttonCancel;
    }
}
