/*
 * A Windows Forms dialog that, on a button click, loads the XSLT stylesheet and XML file named in
 * two text boxes, passes the third box's text as a stylesheet parameter, and lists the output
 * nodes in a list box. TransformButton_Click builds the input and runs the transform;
 * ReadOutputRecords walks the resulting reader, and GetNodeAttributes formats each element's
 * attributes.
 */
using System;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

namespace Async_CS
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox OutputList;
		private System.Windows.Forms.TextBox XmlSource;
		private System.Windows.Forms.TextBox XslStylesheet;
		private System.Windows.Forms.TextBox MaxNumOfRows;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button TransformButton;

		// Constructor:
		public Form1() 
		{
			InitializeComponent();
		}
		
		private void InitializeComponent() 
		{
			this.OutputList = new System.Windows.Forms.ListBox();
			this.XmlSource = new System.Windows.Forms.TextBox();
			this.XslStylesheet = new System.Windows.Forms.TextBox();
			this.TransformButton = new System.Windows.Forms.Button();
			this.MaxNumOfRows = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// OutputList
			// 
			this.OutputList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.OutputList.Font = new System.Drawing.Font("Courier New", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OutputList.ItemHeight = 15;
			this.OutputList.Location = new System.Drawing.Point(8, 40);
			this.OutputList.Name = "OutputList";
			this.OutputList.Size = new System.Drawing.Size(568, 212);
			this.OutputList.TabIndex = 0;
			// 
			// XmlSource
			// 
			this.XmlSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.XmlSource.Location = new System.Drawing.Point(8, 8);
			this.XmlSource.Name = "XmlSource";
			this.XmlSource.Size = new System.Drawing.Size(176, 20);
			this.XmlSource.TabIndex = 2;
			this.XmlSource.Text = "data.xml";
			// 
			// XslStylesheet
			// 
			this.XslStylesheet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.XslStylesheet.Location = new System.Drawing.Point(192, 8);
			this.XslStylesheet.Name = "XslStylesheet";
			this.XslStylesheet.Size = new System.Drawing.Size(168, 20);
			this.XslStylesheet.TabIndex = 3;
			this.XslStylesheet.Text = "empschema.xsl";
			// 
			// TransformButton
			// 
			this.TransformButton.Location = new System.Drawing.Point(504, 6);
			this.TransformButton.Name = "TransformButton";
			this.TransformButton.Size = new System.Drawing.Size(72, 24);
			this.TransformButton.TabIndex = 4;
			this.TransformButton.Text = "Go...";
			this.TransformButton.Click += new System.EventHandler(this.TransformButton_Click);
			// 
			// MaxNumOfRows
			// 
			this.MaxNumOfRows.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.MaxNumOfRows.Location = new System.Drawing.Point(456, 8);
			this.MaxNumOfRows.Name = "MaxNumOfRows";
			this.MaxNumOfRows.Size = new System.Drawing.Size(32, 20);
			this.MaxNumOfRows.TabIndex = 5;
			this.MaxNumOfRows.Text = "7";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(376, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 24);
			this.label1.TabIndex = 6;
			this.label1.Text = "Param";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(584, 273);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label1,
																		  this.MaxNumOfRows,
																		  this.TransformButton,
																		  this.XslStylesheet,
																		  this.XmlSource,
																		  this.OutputList});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Text = "Asynchronous Transformations...";
			this.ResumeLayout(false);

		}

		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		public string Source
		{
			get { return XmlSource.Text; }  
		}

		public string Stylesheet
		{
			get { return XslStylesheet.Text; }
		}

		private void TransformButton_Click(object sender, System.EventArgs e)
		{
			XslTransform xslt = new XslTransform();
			xslt.Load(Stylesheet);

			XmlReaderSettings settings = new XmlReaderSettings();
			// DTDs are parsed, but with a null resolver no external DTD or entity is fetched.
			settings.DtdProcessing = DtdProcessing.Parse;
			settings.XmlResolver = null;

			XPathDocument myXPathDoc;
			using (XmlReader sourceReader = XmlReader.Create(Source, settings))
			{
				myXPathDoc = new XPathDocument (sourceReader);
			}

			// supply parameter
			XsltArgumentList args = new XsltArgumentList();
			// The parameter is added with an empty namespace URI, and its value is the raw text,
			// such as the default "7".
			args.AddParam("MaxNumOfRows", "", MaxNumOfRows.Text);

			// get XmlReader containing the output document
			XmlReader result = xslt.Transform(myXPathDoc, args);

			ReadOutputRecords(result);
		}

		private void ReadOutputRecords(XmlReader reader)
		{
			OutputList.Items.Clear();

			while (reader.Read())
			{
				string output = "";
				switch ( reader.NodeType )
				{
					// Indentation is two spaces per depth, so an element at depth 2 gets four
					// spaces.
					case XmlNodeType.Element	:	output = String.Format("{0}<{1} {2}>", 
													 new string(' ', 2 * reader.Depth), 
													 reader.Name, 
													 GetNodeAttributes(reader));
						break;

					case XmlNodeType.EndElement	:	output = String.Format("{0}</{1}>", 
													 new string(' ', 2 * reader.Depth), 
													 reader.Name);
						break;

					case XmlNodeType.Text		:	output = String.Format("{0}{1}", 
													 new string(' ', 2 * reader.Depth), 
													 reader.Value);
						break;

					// Any other node type, such as whitespace or a comment, is shown as its type
					// name and node name.
					default						:	output = reader.NodeType.ToString() + 
													 " - " + 
													 reader.Name;
						break;
				}

				OutputList.Items.Add(output);
			}
		}

		private string GetNodeAttributes(XmlReader reader)
		{
			if (!reader.HasAttributes) return "";

			string attributes = "";

			while (reader.MoveToNextAttribute())
				attributes += String.Format("{0}=\"{1}\" ",
											reader.Name,
											reader.Value);

			// This returns the reader from the last attribute to its element, so the caller's
			// position is unchanged.
			reader.MoveToElement();

			return attributes;
		}

	}
}
