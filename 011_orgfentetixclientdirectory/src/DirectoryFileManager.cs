/*
 * Downloads the full skill and discipline lists through queued work items and saves each list as
 * an XML file under LocalAppData\FenteTixClient\data. GenerateDirectoryFiles only queues the two
 * work items, and their complete or failed handlers run later, in either order. Each completion
 * handler clears a read-only flag if one is set, overwrites the file, and then calls the matching
 * OnXFileDone method, which sets a flag and raises a Finished event. This also happens when the
 * work item fails or writing throws, so the flags and events mean the attempt ended, not that a
 * file was written.
 */
using System;
using System.Collections;
using System.Reflection;
using System.IO;
using System.Xml;
using org.fentetix.client.common;
using org.fentetix.client.common.workItems;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.directory.workItems;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using WIGetAllSkills = org.fentetix.client.directory.workItems.WIGetAllSkills;
using log4net;

namespace org.fentetix.client.directory
{
    public class DirectoryFileManager
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared signature for both completion events, which carry no arguments. Subscribers read
        /// the Generated properties or the files themselves.
        /// </summary>
        public delegate void FilesGeneratedEventHandler();
        public event FilesGeneratedEventHandler FinishedGeneratingSkillsDirectoryFile;
        public event FilesGeneratedEventHandler FinishedGeneratingDisciplinesDirectoryFile;

        Hashtable myLocationsData = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Created on the first GetInstance call. The public constructor still allows separate
        /// instances, each with its own flags and events.
        /// </summary>
        private static DirectoryFileManager myInstance;

        /// <summary>
        /// Set to true when the matching attempt ends and never reset, so a second generation run
        /// does not clear them first.
        /// </summary>
        private bool myGeneratedAllDisciplines = false;
        private bool myGeneratedAllSkills = false;


        public static DirectoryFileManager GetInstance()
        {
            if (myInstance == null)
            {
                myInstance = new DirectoryFileManager();
            }
            return myInstance;
        }


        public DirectoryFileManager () 
        {
            
        }

        /// <summary>
        /// If queuing the skills work item throws, the disciplines work item is never queued. The
        /// exception is logged and not rethrown.
        /// </summary>
        public void GenerateDirectoryFiles()
        {
            try
            {
                GenerateSkillsFile();
                GenerateDisciplinesFile();
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on Generating directory xml files.", ex);
            }
        }

        public void GenerateSkillsFile()
        {
                WIGetAllSkills wiGenerateSkillsFile = new WIGetAllSkills(5, 2, 0);
                // Handlers are attached before AddWorkItem, so a work item that finishes right
                // after being queued still reaches them.
                wiGenerateSkillsFile.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGenerateSkillsFile_OnWorkItemComplete);
                wiGenerateSkillsFile.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGenerateSkillsFile_OnWorkItemFailed);

                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGenerateSkillsFile);
               
        }

        private void wiGenerateSkillsFile_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                // The folder comes from the LocalAppData environment variable, giving
                // LocalAppData\FenteTixClient\data\DirSkills.xml.
                string DataFolderRootPath = System.Environment.GetEnvironmentVariable("LocalAppData") + "\\FenteTixClient";

                string destPath = Path.Combine(DataFolderRootPath, "data\\DirSkills.xml");
                // Make sure that the directory where the file needs to go exists
                if (!Directory.Exists(Path.GetDirectoryName(destPath))) 
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(destPath));

                }

                FileAttributes atts;
                // A read-only file would make the FileMode.Create open below throw, so only that
                // attribute is cleared and the other attributes are kept.
                if (File.Exists(destPath))
                {
                    atts = File.GetAttributes(destPath);
                    if ((atts & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        atts &= ~FileAttributes.ReadOnly;
                        File.SetAttributes(destPath, atts);
                    }
                }
                // FileMode.Create truncates an existing file, so the old list is replaced rather
                // than added to.
                FileStream destinationFileStream = new FileStream(destPath, FileMode.Create, FileAccess.Write);

                XmlWriter destinationXmlWriter = XmlWriter.Create(destinationFileStream);
                destinationXmlWriter.WriteStartDocument();
                destinationXmlWriter.WriteStartElement("Skills");

                // If Result is null or not a Skill array, the loop is skipped and the file holds
                // an empty Skills root. Otherwise each skill becomes a skill element whose descr
                // holds skillName and whose key holds skillId.
                Skill[] skills = e.Result as Skill[];
                if (skills != null)
                {
                    foreach (Skill skill in skills)
                    {
                        destinationXmlWriter.WriteStartElement("skill");
                        
                        destinationXmlWriter.WriteStartElement("descr");
                        destinationXmlWriter.WriteValue(skill.skillName);
                        destinationXmlWriter.WriteEndElement();
                        
                        destinationXmlWriter.WriteStartElement("key");
                        destinationXmlWriter.WriteValue(skill.skillId);
                        destinationXmlWriter.WriteEndElement();

                        destinationXmlWriter.WriteEndElement(); // End skill element
                    }
                }


                destinationXmlWriter.WriteEndElement();
                destinationXmlWriter.WriteEndDocument();

                // The writer is closed before the stream so that its buffered output reaches the
                // file first.
                destinationXmlWriter.Close();
                destinationFileStream.Close();
            }
            catch (Exception ex)
            {
                myLog.Error("Error on get all skills workitem completed.", ex);
            }
            // Called outside the try, so the done flag and event still follow when writing the
            // file throws.
            OnSkillsFileDone();
        }

        private void wiGenerateSkillsFile_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            // A failed download leaves any existing file untouched but still counts as done.
            myLog.Error("Could not get list of skills from server.", e.Exception);
            OnSkillsFileDone();
        }


        public void GenerateDisciplinesFile()
        {
            // Works like GenerateSkillsFile but with the disciplines work item. The two work items
            // run independently on the queue.
            WIGetAllDisciplines wiGenerateDisciplinesFile = new WIGetAllDisciplines(5, 2, 0);
            wiGenerateDisciplinesFile.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGenerateDisciplinesFile_OnWorkItemComplete);
            wiGenerateDisciplinesFile.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGenerateDisciplinesFile_OnWorkItemFailed);

            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGenerateDisciplinesFile);

        }

        /// <summary>
        /// Same steps as the skills handler, but it writes DirDisciplines.xml with a Disciplines
        /// root and one discipline element per entry.
        /// </summary>
        private void wiGenerateDisciplinesFile_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                string DataFolderRootPath = System.Environment.GetEnvironmentVariable("LocalAppData") + "\\FenteTixClient";

                string destPath = Path.Combine(DataFolderRootPath, "data\\DirDisciplines.xml");
                // Make sure that the directory where the file needs to go exists
                if (!Directory.Exists(Path.GetDirectoryName(destPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(destPath));

                }

                FileAttributes atts;
                if (File.Exists(destPath))
                {
                    atts = File.GetAttributes(destPath);
                    if ((atts & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        atts &= ~FileAttributes.ReadOnly;
                        File.SetAttributes(destPath, atts);
                    }
                }
                FileStream destinationFileStream = new FileStream(destPath, FileMode.Create, FileAccess.Write);

                XmlWriter destinationXmlWriter = XmlWriter.Create(destinationFileStream);
                destinationXmlWriter.WriteStartDocument();
                destinationXmlWriter.WriteStartElement("Disciplines");

                // A result that is null or not a Discipline array still overwrites the file with
                // an empty Disciplines root.
                Discipline[] disciplines = e.Result as Discipline[];
                if (disciplines != null)
                {
                    foreach (Discipline disipline in disciplines)
                    {
                        destinationXmlWriter.WriteStartElement("discipline");

                        destinationXmlWriter.WriteStartElement("descr");
                        destinationXmlWriter.WriteValue(disipline.disciplineName);
                        destinationXmlWriter.WriteEndElement();

                        destinationXmlWriter.WriteStartElement("key");
                        destinationXmlWriter.WriteValue(disipline.disciplineId);
                        destinationXmlWriter.WriteEndElement();

                        destinationXmlWriter.WriteEndElement(); // End discipline element
                    }
                }


                destinationXmlWriter.WriteEndElement();
                destinationXmlWriter.WriteEndDocument();

                destinationXmlWriter.Close();
                destinationFileStream.Close();
            }
            catch (Exception ex)
            {
                myLog.Error("Error on get all disciplines workitem completed.", ex);
            }
            // Outside the try, so disciplines are marked done even after a write error.
            OnDisciplinesFileDone();
        }

        private void wiGenerateDisciplinesFile_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            myLog.Error("Could not get list of disciplines from server.", e.Exception);
            OnDisciplinesFileDone();
        }
        
        private void OnSkillsFileDone()
        {
            // The flag is set before the event is raised, so subscribers that read
            // SkillsDirectoryFilesGenerated already see true.
            myGeneratedAllSkills = true;
            try
            {
                if (FinishedGeneratingSkillsDirectoryFile != null)
                {
                    // If a subscriber throws, the exception is logged here, and any subscribers
                    // after it in the invocation list are not called.
                    FinishedGeneratingSkillsDirectoryFile();
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on firing finished directory skills xml file generation event.", ex);
            }
        }

        private void OnDisciplinesFileDone()
        {
            // Same ordering as OnSkillsFileDone: the flag is set first, then the event is raised,
            // and subscriber exceptions are logged.
            myGeneratedAllDisciplines = true;
            try
            {
                if (FinishedGeneratingDisciplinesDirectoryFile != null)
                {
                    FinishedGeneratingDisciplinesDirectoryFile();
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on firing finished directory xml file generation event.", ex);
            }
        }

        /// <summary>
        /// True once the skills attempt has ended, whether by success, a write error or a failed
        /// work item. It does not confirm that the file exists.
        /// </summary>
        public bool SkillsDirectoryFilesGenerated
        {
            get
            {
                return this.myGeneratedAllSkills;
            }
        }

        /// <summary>
        /// True once the disciplines attempt has ended, whatever the outcome.
        /// </summary>
        public bool DisciplinesDirectoryFilesGenerated
        {
            get
            {
                return this.myGeneratedAllDisciplines;
            }
        }
    }
}
