/*
 * Loads a mod handling file and a handling.meta, sorts the mod's vehicles and variables into five
 * checklists by whether the handling.meta already has them, and writes the checked ones into the
 * handling.meta. openF1 and openF2 each parse one file through ReadHandling and call FillLists,
 * which fills nothing until both documents are loaded. The three button handlers copy nodes from
 * modXML into handlingXML, then SaveHandling writes it back to handlingDir and rebuilds the lists
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace HandlingMergerV
{
	public partial class MyForm
	{
		//The file with the modified handling data and the handling.meta that receives it
		private XmlDocument modXML;
		private XmlDocument handlingXML;
		private string handlingDir;

		#region Reading the files
		private void openF1(string XMLDir, bool preserveWhitespace)
		{
			// A refused or cancelled file leaves modXML and DirF1 as they were
			XmlDocument xml = ReadHandling(XMLDir, preserveWhitespace);
			if (xml != null)
			{
				modXML = xml;
				DirF1.Text = XMLDir;
				FillLists();
			}
		}

		private void openF2(string handlingDir, bool preserveWhitespace)
		{
			XmlDocument xml = ReadHandling(handlingDir, preserveWhitespace);
			if (xml != null)
			{
				handlingXML = xml;
				this.handlingDir = handlingDir;
				DirF2.Text = handlingDir;
				FillLists();
			}
		}

		//Null when the dialog was cancelled or the file is not a handling file
		private XmlDocument ReadHandling(string dir, bool preserveWhitespace)
		{
			if (dir == "")
			{
				return null;
			}
			XmlDocument xml = new XmlDocument();
			// With whitespace kept, the text nodes between elements survive, so InsertCopy can
			// copy the mod's indentation and a save changes only the nodes that were merged
			xml.PreserveWhitespace = preserveWhitespace;
			try
			{
				xml.Load(dir);
			}
			catch (XmlException)
			{
				xml = null;
			}
			// A well-formed file with no Item under /CHandlingDataMgr/HandlingData gets the same
			// message as one that is not XML
			if (xml == null || Vehicles(xml).Count == 0)
			{
				MessageBox.Show(Path.GetFileName(dir) + " is not a handling file.", "Handling Merger V");
				return null;
			}
			return xml;
		}

		private static XmlNodeList Vehicles(XmlDocument xml)
		{
			return xml.SelectNodes("/CHandlingDataMgr/HandlingData/Item");
		}

		private static XmlElement FindVehicle(XmlDocument xml, string name)
		{
			foreach (XmlElement item in Vehicles(xml))
			{
				if (item["handlingName"].InnerText == name)
				{
					return item;
				}
			}
			return null;
		}

		//A vehicle's variables are its elements but handlingName
		private static IEnumerable<XmlElement> Variables(XmlElement item)
		{
			foreach (XmlNode node in item.ChildNodes)
			{
				if (node is XmlElement && node.Name != "handlingName")
				{
					yield return (XmlElement)node;
				}
			}
		}

		private void FillLists()
		{
			if (modXML == null || handlingXML == null)
			{
				return;
			}
			CommonList.Items.Clear();
			CommonVarList.Items.Clear();
			UncommonList.Items.Clear();
			UncommonVarVehicles.Items.Clear();
			UncommonVarVar.Items.Clear();
			foreach (XmlElement modItem in Vehicles(modXML))
			{
				string name = modItem["handlingName"].InnerText;
				XmlElement item = FindVehicle(handlingXML, name);
				if (item == null)
				{
					AddOnce(UncommonList, name);
					continue;
				}
				AddOnce(CommonList, name);
				// A variable joins CommonVarList if any shared vehicle has it on both sides. The
				// two uncommon variable lists are filled independently, so InsertVar_Click checks
				// each vehicle and variable pair
				foreach (XmlElement variable in Variables(modItem))
				{
					if (item[variable.Name] != null)
					{
						AddOnce(CommonVarList, variable.Name);
					}
					else
					{
						AddOnce(UncommonVarVehicles, name);
						AddOnce(UncommonVarVar, variable.Name);
					}
				}
			}
		}

		private static void AddOnce(CheckedListBox list, string name)
		{
			if (!list.Items.Contains(name))
			{
				list.Items.Add(name);
			}
		}
		#endregion

		#region Writing the handling.meta
		private void Merge_Click(object sender, EventArgs e)
		{
			if (modXML == null || handlingXML == null)
			{
				return;
			}
			// Every checked variable is applied to every checked vehicle; a pair missing from
			// either entry is skipped below
			foreach (string name in CommonList.CheckedItems)
			{
				XmlElement modItem = FindVehicle(modXML, name);
				XmlElement item = FindVehicle(handlingXML, name);
				foreach (string variable in CommonVarList.CheckedItems)
				{
					if (modItem[variable] != null && item[variable] != null)
					{
						// ImportNode makes a deep copy owned by handlingXML; only the element is
						// swapped, so the whitespace around it stays
						item.ReplaceChild(handlingXML.ImportNode(modItem[variable], true), item[variable]);
					}
				}
			}
			SaveHandling();
		}

		private void Insert_Click(object sender, EventArgs e)
		{
			if (modXML == null || handlingXML == null)
			{
				return;
			}
			XmlNodeList items = Vehicles(handlingXML);
			// New vehicles go after the last existing Item, and last advances to each copy so they
			// keep the order of UncommonList
			XmlNode last = items[items.Count - 1];
			foreach (string name in UncommonList.CheckedItems)
			{
				last = InsertCopy(FindVehicle(modXML, name), last);
			}
			SaveHandling();
		}

		private void InsertVar_Click(object sender, EventArgs e)
		{
			if (modXML == null || handlingXML == null)
			{
				return;
			}
			foreach (string name in UncommonVarVehicles.CheckedItems)
			{
				XmlElement modItem = FindVehicle(modXML, name);
				XmlElement item = FindVehicle(handlingXML, name);
				foreach (string variable in UncommonVarVar.CheckedItems)
				{
					if (modItem[variable] == null || item[variable] != null)
					{
						continue;
					}
					//It goes after the nearest variable that precedes it in the mod entry and that the entry has
					XmlNode after = item["handlingName"];
					for (XmlNode node = modItem[variable].PreviousSibling; node != null; node = node.PreviousSibling)
					{
						if (node is XmlElement && item[node.Name] != null)
						{
							after = item[node.Name];
							break;
						}
					}
					InsertCopy(modItem[variable], after);
				}
			}
			SaveHandling();
		}

		//Puts a copy of a node of the mod file after a node of the handling.meta, with the whitespace before it
		private XmlNode InsertCopy(XmlNode modNode, XmlNode after)
		{
			// The copy goes in first, then any whitespace before the mod node is inserted directly
			// after the anchor, which puts it between anchor and copy
			XmlNode copy = after.ParentNode.InsertAfter(handlingXML.ImportNode(modNode, true), after);
			if (modNode.PreviousSibling is XmlWhitespace)
			{
				after.ParentNode.InsertAfter(handlingXML.ImportNode(modNode.PreviousSibling, true), after);
			}
			return copy;
		}

		private void SaveHandling()
		{
			handlingXML.Save(handlingDir);
			MessageBox.Show("Done! " + handlingDir + " is written.", "Handling Merger V");
			// Refilling after the write moves inserted vehicles and variables out of the uncommon
			// lists and drops all checks
			FillLists();
		}
		#endregion

		#region Right-click menu
		private void CommonList_LeftMarkClick(object sender, EventArgs e)
		{
			MarkCategory(true);
		}

		private void CommonList_LeftUnmarkClick(object sender, EventArgs e)
		{
			MarkCategory(false);
		}

		//Marks or unmarks the items of currentCLB in the category of the one right-clicked
		private void MarkCategory(bool mark)
		{
			// currentSelectedInCLB must be a valid index into currentCLB.Items; items of other
			// categories keep their check state
			string category = Category(currentCLB.Items[currentSelectedInCLB].ToString());
			for (int i = 0; i < currentCLB.Items.Count; i++)
			{
				if (Category(currentCLB.Items[i].ToString()) == category)
				{
					currentCLB.SetItemChecked(i, mark);
				}
			}
		}

		//A vehicle's category is its handling name less its trailing digits: POLICE2 is a POLICE
		private static string Category(string name)
		{
			// Only trailing digits go: A1B2 becomes A1B, and a name made only of digits becomes
			// empty, so it matches every other such name
			return name.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
		}
		#endregion
	}
}
