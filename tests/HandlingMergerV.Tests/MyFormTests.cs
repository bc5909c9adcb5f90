/*
 * Tests MyForm end to end: each test writes small handling files into its own temporary folder,
 * opens them through openF1 and openF2, presses buttons by calling their private handlers through
 * reflection, and reads the lists and the written file back. Item and Write lay the XML out with
 * the tabs and newlines the merge code copies, so results can be compared as text. ClosingBoxes
 * counts the message boxes a step raises, telling a refusal or a save apart from a silent return
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace HandlingMergerV.Tests
{
	//Drives the real window as its buttons do, on handling files written in a temporary folder
	public class MyFormTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own folder and a fresh
		/// form, and Dispose removes both
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		private readonly MyForm form = new MyForm();

		public MyFormTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			form.Dispose();
			Directory.Delete(dir, true);
		}

		private static string Item(string name, params string[] variables)
		{
			// Two tabs indent an Item, three its children, and each line ends in a lone newline;
			// the textual comparisons depend on this exact layout
			return "\t\t<Item type=\"CHandlingData\">\n\t\t\t<handlingName>" + name + "</handlingName>\n"
				+ string.Concat(variables.Select(v => "\t\t\t" + v + "\n")) + "\t\t</Item>\n";
		}

		private string Write(string fileName, params string[] items)
		{
			string path = Path.Combine(dir, fileName);
			File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<CHandlingDataMgr>\n\t<HandlingData>\n"
				+ string.Concat(items) + "\t</HandlingData>\n</CHandlingDataMgr>\n");
			return path;
		}

		private object Call(string method, params object[] args)
		{
			// Reaches non-public instance methods such as the click handlers; a misspelled name
			// gives a null method and the call throws
			return typeof(MyForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
		}

		private static FieldInfo Member(string name)
		{
			return typeof(MyForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
		}

		private T Field<T>(string name)
		{
			// Gives the value of a private field, such as a control of the form, cast to the type
			// asked for
			return (T)Member(name).GetValue(form);
		}

		private string[] Items(string list)
		{
			return Field<CheckedListBox>(list).Items.Cast<string>().ToArray();
		}

		private string[] Marked(string list)
		{
			return Field<CheckedListBox>(list).CheckedItems.Cast<string>().ToArray();
		}

		private void Mark(string list, params string[] names)
		{
			CheckedListBox clb = Field<CheckedListBox>(list);
			foreach (string name in names)
			{
				// IndexOf gives -1 for a name not in the list, so names must be ones FillLists put
				// there
				clb.SetItemChecked(clb.Items.IndexOf(name), true);
			}
		}

		//Runs an action, closing each message box it opens; returns how many it closed
		private static int ClosingBoxes(Action action)
		{
			int boxes = 0;
			// This is the Windows Forms timer, so its ticks run on the test thread only while
			// messages are pumped, as inside a modal loop the action starts
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
					{
						box.Close();
						boxes++;
					}
				};
				timer.Start();
				action();
			}
			return boxes;
		}

		private static string Value(string path, string vehicle, string variable)
		{
			XmlDocument xml = new XmlDocument();
			xml.Load(path);
			// Looks up one variable of one vehicle in the file as saved; null means the element is
			// absent
			XmlElement element = (XmlElement)xml.SelectSingleNode(
				"/CHandlingDataMgr/HandlingData/Item[handlingName='" + vehicle + "']/" + variable);
			return element == null ? null : element.GetAttribute("value");
		}

		//ADDER in both files, with fDownforceModifier only in the mod; BANSHEE2 only in the mod; ALPHA only in handling.meta
		private string LoadExample()
		{
			string mod = Write("mod.meta",
				Item("ADDER", "<fMass value=\"1500.000000\" />", "<fBrakeForce value=\"2.000000\" />",
					"<fDownforceModifier value=\"5.000000\" />", "<vecCentreOfMassOffset x=\"0.1\" y=\"0.0\" z=\"0.0\" />"),
				Item("BANSHEE2", "<fMass value=\"1400.000000\" />"));
			string handling = Write("handling.meta",
				Item("ADDER", "<fMass value=\"1800.000000\" />", "<fBrakeForce value=\"1.000000\" />",
					"<vecCentreOfMassOffset x=\"0.0\" y=\"0.0\" z=\"0.0\" />"),
				Item("ALPHA", "<fMass value=\"1200.000000\" />"));
			// Both documents keep whitespace; the lists are filled only at the second call, when
			// both are loaded
			Call("openF1", mod, true);
			Call("openF2", handling, true);
			return handling;
		}

		[Fact]
		public void FormComesUpWithTitleIconAndBothTabs()
		{
			form.Show();
			Assert.Equal("Handling Merger V", form.Text);
			Assert.NotNull(form.Icon);
			Assert.Equal(new[] { "Replace Options", "Add Options" },
				Field<TabControl>("tabControl1").TabPages.Cast<TabPage>().Select(p => p.Text));
		}

		[Fact]
		public void TwoFilesFillTheFiveLists()
		{
			string handling = LoadExample();
			// The lists follow the order of the mod file, and fDownforceModifier, which only the
			// mod's ADDER has, is the one uncommon variable
			Assert.Equal(handling, Field<Label>("DirF2").Text);
			Assert.Equal(new[] { "ADDER" }, Items("CommonList"));
			Assert.Equal(new[] { "fMass", "fBrakeForce", "vecCentreOfMassOffset" }, Items("CommonVarList"));
			Assert.Equal(new[] { "BANSHEE2" }, Items("UncommonList"));
			Assert.Equal(new[] { "ADDER" }, Items("UncommonVarVehicles"));
			Assert.Equal(new[] { "fDownforceModifier" }, Items("UncommonVarVar"));
		}

		[Fact]
		public void CancelledDialogAndRefusedFilesKeepWhatWasLoaded()
		{
			LoadExample();
			string notXml = Path.Combine(dir, "notes.txt");
			File.WriteAllText(notXml, "not a handling file");
			string noItems = Write("empty.meta");
			// An empty path returns silently, while text that is not XML and XML without Item each
			// raise one message box; none of the three replaces what was loaded
			Assert.Equal(0, ClosingBoxes(() => Call("openF1", "", true)));
			Assert.Equal(1, ClosingBoxes(() => Call("openF1", notXml, true)));
			Assert.Equal(1, ClosingBoxes(() => Call("openF2", noItems, true)));
			Assert.Equal(new[] { "ADDER" }, Items("CommonList"));
			Assert.Equal(new[] { "BANSHEE2" }, Items("UncommonList"));
			Assert.EndsWith("mod.meta", Field<Label>("DirF1").Text);
		}

		[Fact]
		public void ButtonsBeforeBothFilesWriteNothing()
		{
			string handling = Write("handling.meta", Item("ADDER", "<fMass value=\"1800.000000\" />"));
			string before = File.ReadAllText(handling);
			Call("openF2", handling, true);
			// With only handling.meta open each handler returns at once, so nothing is saved and
			// no box appears
			Assert.Equal(0, ClosingBoxes(() =>
			{
				Call("Merge_Click", null, EventArgs.Empty);
				Call("Insert_Click", null, EventArgs.Empty);
				Call("InsertVar_Click", null, EventArgs.Empty);
			}));
			Assert.Equal(before, File.ReadAllText(handling));
		}

		[Fact]
		public void ReplaceWritesOnlyMarkedVariablesOfMarkedVehicles()
		{
			string mod = Write("mod.meta",
				Item("ADDER", "<fMass value=\"1500.000000\" />", "<fBrakeForce value=\"2.000000\" />"),
				Item("ZENTORNO", "<fMass value=\"1300.000000\" />", "<fBrakeForce value=\"3.000000\" />"));
			string handling = Write("handling.meta",
				Item("ADDER", "<fMass value=\"1800.000000\" />", "<fBrakeForce value=\"1.000000\" />"),
				Item("ZENTORNO", "<fMass value=\"1600.000000\" />", "<fBrakeForce value=\"1.500000\" />"));
			string before = File.ReadAllText(handling);
			Call("openF1", mod, true);
			Call("openF2", handling, true);
			// ZENTORNO and fBrakeForce stay unchecked, so neither may change
			Mark("CommonList", "ADDER");
			Mark("CommonVarList", "fMass");
			Assert.Equal(1, ClosingBoxes(() => Call("Merge_Click", null, EventArgs.Empty)));
			//Only ADDER's fMass changes, and the rest of the file stays as it was, whitespace too
			Assert.Equal(before.Replace("1800.000000", "1500.000000"), File.ReadAllText(handling));
		}

		[Fact]
		public void AddVehiclesCopiesOnlyTheMarkedOnes()
		{
			string mod = Write("mod.meta", Item("ADDER", "<fMass value=\"1500.000000\" />"),
				Item("BANSHEE2", "<fMass value=\"1400.000000\" />", "<strModelFlags>440010</strModelFlags>"),
				Item("COMET2", "<fMass value=\"1100.000000\" />"));
			string handling = Write("handling.meta", Item("ADDER", "<fMass value=\"1800.000000\" />"));
			Call("openF1", mod, true);
			Call("openF2", handling, true);
			Mark("UncommonList", "BANSHEE2");
			Assert.Equal(1, ClosingBoxes(() => Call("Insert_Click", null, EventArgs.Empty)));
			// BANSHEE2 lands after the last existing Item, led by the mod's own newline and tabs,
			// and the file's closing lines stay after it
			Assert.EndsWith("</Item>\n\t\t<Item type=\"CHandlingData\">\n\t\t\t<handlingName>BANSHEE2</handlingName>\n"
				+ "\t\t\t<fMass value=\"1400.000000\" />\n\t\t\t<strModelFlags>440010</strModelFlags>\n\t\t</Item>\n"
				+ "\t</HandlingData>\n</CHandlingDataMgr>\n", File.ReadAllText(handling));
			Assert.Null(Value(handling, "COMET2", "fMass"));
			// The save refreshes the lists, so BANSHEE2 now counts as common while unchecked
			// COMET2 stays uncommon
			Assert.Equal(new[] { "ADDER", "BANSHEE2" }, Items("CommonList"));
			Assert.Equal(new[] { "COMET2" }, Items("UncommonList"));
		}

		[Fact]
		public void AddVariablesInsertsTheMarkedOnesWhereTheyStandInTheMod()
		{
			string handling = LoadExample();
			Mark("UncommonVarVehicles", "ADDER");
			Mark("UncommonVarVar", "fDownforceModifier");
			Assert.Equal(1, ClosingBoxes(() => Call("InsertVar_Click", null, EventArgs.Empty)));
			// ADDER's existing fMass keeps 1800, so only the missing variable is added
			Assert.Equal("5.000000", Value(handling, "ADDER", "fDownforceModifier"));
			Assert.Equal("1800.000000", Value(handling, "ADDER", "fMass"));
			XmlDocument xml = new XmlDocument();
			xml.Load(handling);
			// fDownforceModifier follows fBrakeForce, the nearest preceding variable of the mod
			// entry that handling.meta's ADDER also has
			Assert.Equal(new[] { "handlingName", "fMass", "fBrakeForce", "fDownforceModifier", "vecCentreOfMassOffset" },
				xml.SelectNodes("//Item[handlingName='ADDER']/*").Cast<XmlNode>().Select(n => n.Name));
			// After the refresh no variable of the mod is missing from a shared vehicle
			Assert.Empty(Items("UncommonVarVar"));
		}

		[Fact]
		public void RightClickMenuMarksAndUnmarksACategory()
		{
			CheckedListBox list = Field<CheckedListBox>("CommonList");
			list.Items.AddRange(new object[] { "ADDER", "POLICE", "POLICE2", "BANSHEE", "POLICE3" });
			list.SetItemChecked(3, true);
			Member("currentCLB").SetValue(form, list);
			// Index 2 is POLICE2, whose category POLICE also covers POLICE and POLICE3; BANSHEE
			// was checked already and ADDER is another category
			Member("currentSelectedInCLB").SetValue(form, 2);
			Call("CommonList_LeftMarkClick", null, EventArgs.Empty);
			Assert.Equal(new[] { "POLICE", "POLICE2", "BANSHEE", "POLICE3" }, Marked("CommonList"));
			// Unmarking from POLICE clears all three POLICE items and leaves BANSHEE checked
			Member("currentSelectedInCLB").SetValue(form, 1);
			Call("CommonList_LeftUnmarkClick", null, EventArgs.Empty);
			Assert.Equal(new[] { "BANSHEE" }, Marked("CommonList"));
		}

		[Fact]
		public void MarkAllAndUnmarkAllButtons()
		{
			LoadExample();
			Call("SelectAllVar_Click", null, EventArgs.Empty);
			// Marking all must leave every item of CommonVarList checked, and unmarking all none
			Assert.Equal(Items("CommonVarList"), Marked("CommonVarList"));
			Call("UnselectAllVar_Click", null, EventArgs.Empty);
			Assert.Empty(Marked("CommonVarList"));
		}
	}
}
