/*
 * Reads and writes the user's UserSettings as XML while tracking which settings actually appeared
 * in the file. ReadXml updates the UserSettings already held in Value rather than creating one,
 * and records each element name it meets in AlreadySavedList. WriteXml then writes back only the
 * settings named in that list, in a fixed order. The two collections, GlobalIps and GlobalModems,
 * are cleared before being refilled and announced through their Updated methods, and they are also
 * cleared after the loop when the file lacks them.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class UserSettingsAdapter : SerializerAdapterBase<UserSettings>
	{
		#region Ctor

		public UserSettingsAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
			: base(provider, managementLevelService, version, isMetadata)
		{

		}

		#endregion

		#region Overriden properties/methods

		/// <summary>
		/// Value is dereferenced throughout without a null check, so the caller must assign a
		/// UserSettings to Value before calling ReadXml; its current values act as the starting
		/// point for anything the file omits.
		/// </summary>
		public override void ReadXml(XmlReader reader)
		{
			// try to read xml file
			if (!reader.IsEmptyElement)
			{
				var element = reader.Name;
				// The loop runs until the end tag named like the wrapping element or the end of
				// input. Every branch moves the reader forward, through Read or a helper call,
				// which is what lets the loop progress.
				while (!reader.EOF && (reader.Name != element || reader.NodeType != XmlNodeType.EndElement))
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
							case "PreferedPlcName":
                                // The name is recorded before the helper call because reading the
                                // value moves the reader off this element, after which reader.Name
                                // would no longer be PreferedPlcName. The Contains check keeps
                                // each name at most once in the list even if the element repeats,
                                // while the later occurrence's value wins.
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                Value.PreferedPlcName = ReadWriteXmlHelper.ReadString(reader);
							    break;
                            case "SmartCodingAutoCompletion":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                // Typed reads pass the setting's present value as the helper's
                                // fallback argument, so the value held before loading is what the
                                // helper receives to fall back on.
                                Value.SmartCodingAutoCompletion = ReadWriteXmlHelper.ReadBoolean(reader, Value.SmartCodingAutoCompletion);
							    break;
                            case "SmartCodingTooltipHelper":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                Value.SmartCodingTooltipHelper = ReadWriteXmlHelper.ReadBoolean(reader, Value.SmartCodingTooltipHelper);
							    break;
                            case "LadderGridLinesStyle":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                Value.LadderGridLinesStyle = ReadWriteXmlHelper.ReadString(reader);
							    break;
                            case "LadderShortcutSet":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                Value.LadderShortcutSet = ReadWriteXmlHelper.ReadString(reader);
							    break;
                            case "LadderUseOnlySymbols":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                Value.LadderUseOnlySymbols = ReadWriteXmlHelper.ReadBoolean(reader, Value.LadderUseOnlySymbols);
							    break;
                            case "LadderResetPointer":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                Value.LadderResetPointer = ReadWriteXmlHelper.ReadBoolean(reader, Value.LadderResetPointer);
							    break;
                            case "LadderColumnCount":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                // LadderColumnCount and AutoSaveInterval are read as integers with
                                // the current value as fallback; no range is applied to either of
                                // them here.
                                Value.LadderColumnCount = ReadWriteXmlHelper.ReadInteger(reader, Value.LadderColumnCount);
							    break;
                            case "LastFolderDialogPath":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                Value.LastFolderDialogPath = ReadWriteXmlHelper.ReadString(reader);
							    break;
                            case "InvertHelpShortcut":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                Value.InvertHelpShortcut = ReadWriteXmlHelper.ReadBoolean(reader, Value.InvertHelpShortcut);
							    break;
                            case "LastLicenseCheck":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                // LastLicenseCheck follows the same pattern with a DateTime
                                // fallback, and it is written back through WriteDateTime only
                                // while its name is in AlreadySavedList.
                                Value.LastLicenseCheck = ReadWriteXmlHelper.ReadDateTime(reader, Value.LastLicenseCheck);
							    break;
                            case "AutoSave":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                Value.AutoSave = ReadWriteXmlHelper.ReadBoolean(reader, Value.AutoSave);
							    break;
                            case "AutoSaveInterval":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                Value.AutoSaveInterval = ReadWriteXmlHelper.ReadInteger(reader, Value.AutoSaveInterval);
							    break;
                            case "ShowComPorts":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                Value.ShowComPorts = ReadWriteXmlHelper.ReadBoolean(reader, Value.ShowComPorts);
							    break;
                            case "ShowNetManage":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                Value.ShowNetManage = ReadWriteXmlHelper.ReadBoolean(reader, Value.ShowNetManage);
							    break;
                            case "GlobalIps":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                // Clearing first makes the file's list replace the current one
                                // rather than extend it; if GlobalIps appears twice, only the
                                // items of the last occurrence remain.
                                Value.GlobalIps.Clear();
							    
                                // The collection is read with the metadata flag fixed to false,
                                // whatever IsMetadata holds, and each item is read as a string.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, false, Value.GlobalIps, typeof(string));
                                // The Updated call comes after the refill, so whatever
                                // GlobalIpsUpdated does sees the complete new list rather than a
                                // partial one.
                                Value.GlobalIpsUpdated();
							    break;
                            case "GlobalModems":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                Value.GlobalModems.Clear();
							    
                                // Modem entries are read as SerialLineConfigurationEntity objects,
                                // resolved through SerializerProvider for CurrentVersion, and
                                // GlobalModemsUpdated is called once the list is filled.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, false, Value.GlobalModems, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine.SerialLineConfigurationEntity));
                                Value.GlobalModemsUpdated();
							    break;
                            case "DllVerifierLevel":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                Value.DllVerifierLevel = ReadWriteXmlHelper.ReadString(reader);
							    break;
                            case "MultipleViews":
                                if (!Value.AlreadySavedList.Contains(reader.Name))
                                {
                                    Value.AlreadySavedList.Add(reader.Name);
                                }
                                Value.MultipleViews = ReadWriteXmlHelper.ReadBoolean(reader, Value.MultipleViews);
							    break;
							// Unrecognised elements are skipped node by node, so their children
							// are visited too, and a nested element with a known name would be
							// taken as that setting.
							default:
								reader.Read();
								break;
						}
					}
					else
					{
						reader.Read();
					}
				}

                // When the file has no GlobalIps element the list is emptied anyway, so such a
                // file yields no IPs rather than keeping those held before loading; the same holds
                // for GlobalModems below.
                if(!Value.AlreadySavedList.Contains("GlobalIps"))
                {
                    Value.GlobalIps.Clear();
                    Value.GlobalIpsUpdated();
                }

                if(!Value.AlreadySavedList.Contains("GlobalModems"))
                {
                    Value.GlobalModems.Clear();
                    Value.GlobalModemsUpdated();
                }
            }
			else
			{
				// An empty wrapping element is stepped over with a single Read and nothing in
				// Value changes: no names are added to AlreadySavedList and the two collections
				// are not cleared.
				reader.Read();
			}
		}

		/// <summary>
		/// Nothing is written when Value is null. Otherwise each setting is written only if its
		/// name is in AlreadySavedList, so a UserSettings whose list is empty produces no child
		/// elements.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
            if (Value != null)
            { 
                // The write order is fixed here and does not depend on the order the elements had
                // when read; ReadXml matches by name, so the order does not affect reading back.
                if(Value.AlreadySavedList.Contains("PreferedPlcName"))
                {
                    ReadWriteXmlHelper.WriteString(writer, "PreferedPlcName", Value.PreferedPlcName);
                }
                if(Value.AlreadySavedList.Contains("SmartCodingAutoCompletion"))
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "SmartCodingAutoCompletion", Value.SmartCodingAutoCompletion);
                }
                if(Value.AlreadySavedList.Contains("SmartCodingTooltipHelper"))
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "SmartCodingTooltipHelper", Value.SmartCodingTooltipHelper);
                }
                if(Value.AlreadySavedList.Contains("LadderGridLinesStyle"))
                {
                    ReadWriteXmlHelper.WriteString(writer, "LadderGridLinesStyle", Value.LadderGridLinesStyle);
                }
                if(Value.AlreadySavedList.Contains("LadderShortcutSet"))
                {
                    ReadWriteXmlHelper.WriteString(writer, "LadderShortcutSet", Value.LadderShortcutSet);
                }
                if(Value.AlreadySavedList.Contains("LadderUseOnlySymbols"))
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "LadderUseOnlySymbols", Value.LadderUseOnlySymbols);
                }
                if(Value.AlreadySavedList.Contains("LadderResetPointer"))
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "LadderResetPointer", Value.LadderResetPointer);
                }
                if(Value.AlreadySavedList.Contains("LadderColumnCount"))
                {
                    ReadWriteXmlHelper.WriteInteger(writer, "LadderColumnCount", Value.LadderColumnCount);
                }

                if(Value.AlreadySavedList.Contains("LastFolderDialogPath"))
                {
                    ReadWriteXmlHelper.WriteString(writer, "LastFolderDialogPath", Value.LastFolderDialogPath);
                }
                if(Value.AlreadySavedList.Contains("InvertHelpShortcut"))
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "InvertHelpShortcut", Value.InvertHelpShortcut);
                }
                
                if(Value.AlreadySavedList.Contains("LastLicenseCheck"))
                {
                    ReadWriteXmlHelper.WriteDateTime(writer, "LastLicenseCheck", Value.LastLicenseCheck);
                }
                
                if(Value.AlreadySavedList.Contains("AutoSave"))
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "AutoSave", Value.AutoSave);
                }
                if(Value.AlreadySavedList.Contains("AutoSaveInterval"))
                {
                    ReadWriteXmlHelper.WriteInteger(writer, "AutoSaveInterval", Value.AutoSaveInterval);
                }
                if(Value.AlreadySavedList.Contains("ShowComPorts"))
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "ShowComPorts", Value.ShowComPorts);
                }
                if(Value.AlreadySavedList.Contains("ShowNetManage"))
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "ShowNetManage", Value.ShowNetManage);
                }
                // GlobalIps
                if(Value.AlreadySavedList.Contains("GlobalIps") && Value.GlobalIps.Count > 0)
                {
                    // Both the name and a non-empty list are required. A GlobalIps list that was
                    // read but is now empty therefore writes no element, and the next ReadXml
                    // clears the list through the missing-element branch.
                    ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "GlobalIps", Value.GlobalIps);
                }
                // GlobalModems
                if(Value.AlreadySavedList.Contains("GlobalModems") && Value.GlobalModems.Count > 0)
                {
                    // GlobalModems follows the same rule as GlobalIps and is written with the
                    // adapter's IsMetadata flag.
                    ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "GlobalModems", Value.GlobalModems);
                }
                // Dll Verifier
                if(Value.AlreadySavedList.Contains("DllVerifierLevel"))
                {
                    ReadWriteXmlHelper.WriteString(writer, "DllVerifierLevel", Value.DllVerifierLevel);
                }
                
                if(Value.AlreadySavedList.Contains("MultipleViews"))
                {
                    // MultipleViews is written as a lowercase string through WriteString, giving
                    // true or false as the element text, while ReadXml reads it back with
                    // ReadBoolean.
                    ReadWriteXmlHelper.WriteString(writer, "MultipleViews", Value.MultipleViews.ToString().ToLower());   
                }
            }
		}

		#endregion
	}
}
