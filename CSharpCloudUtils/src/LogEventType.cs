/*
 * Defines the event kinds the cloud upload monitor can report, covering monitor lifecycle, folder
 * and connection changes, file uploads and moves, and stone and media data retrieval. Each member
 * carries two attributes: a StringValue with the human-readable message and a
 * LogEventTypeCategoryAttribute that assigns one of the LogEventCategory levels (ERROR, WARNING,
 * INFORMATION or SUCCESS). Code that logs an event picks a member, and the message and severity
 * come from these attributes rather than from the member name.
 */
using System.Linq;

using CSharpUtils;

namespace CSharpCloudUtils
{
    /// <summary>
    /// Event type list.
    /// </summary>
    public enum LogEventType
    {
        /// <summary>
        /// No member has an explicit number, so values run from zero in declaration order. This
        /// first member is therefore the enum's default value, and inserting or reordering members
        /// shifts the numbers of every member after that point.
        /// </summary>
        [StringValue("Error creating the monitor")]
        [LogEventTypeCategoryAttribute(LogEventCategory.ERROR)] LE_ERROR_CREATING_MONITOR,
        /// <summary>
        /// An unrecognised event is graded as a WARNING rather than an ERROR.
        /// </summary>
        [StringValue("Unknown event")]
        [LogEventTypeCategoryAttribute(LogEventCategory.WARNING)] LE_UNKNOWN,
        [StringValue("New file is coming out")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_NEW_FILE,
        [StringValue("Upload in progress")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_START_UPLOADING_FILE,
        /// <summary>
        /// This message text is the same as the one on LE_URL_OBTAINED_FOR_MEDIA further down, and
        /// both are SUCCESS, so neither the message nor the category tells these two events apart;
        /// only the member itself does.
        /// </summary>
        [StringValue("File has been uploaded")]
        [LogEventTypeCategoryAttribute(LogEventCategory.SUCCESS)] LE_FILE_UPLOADED,
        [StringValue("File has been rejected")]
        [LogEventTypeCategoryAttribute(LogEventCategory.ERROR)] LE_FILE_REJECTED,
        [StringValue("Moving file to uploaded files folder")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_MOVING_TO_UPLOADED,
        [StringValue("Moving file to rejected files folder")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_MOVING_TO_REJECTED,
        [StringValue("Error of uploading file")]
        [LogEventTypeCategoryAttribute(LogEventCategory.ERROR)] LE_ERROR_UPLOADING_FILE,
        [StringValue("Monitor is being created")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_MONITOR_CREATING,
        [StringValue("Monitor has been started")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_MONITOR_STARTED,
        [StringValue("Monitor has been stopped")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_MONITOR_STOPPED,
        [StringValue("Monitor has been destroyed")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_MONITOR_DESTROYED,
        /// <summary>
        /// Waiting for a connection is a WARNING; the matching established event below drops back
        /// to INFORMATION.
        /// </summary>
        [StringValue("Waiting for Internet connection")]
        [LogEventTypeCategoryAttribute(LogEventCategory.WARNING)] LE_WAITING_INTERNET_CONNECTION,
        [StringValue("Internet connection has been established")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_INTERNET_CONNECTION_ESTABLISHED,
        /// <summary>
        /// The three folder-change events here each have a matching wrong-path ERROR event further
        /// down, one for each of the monitoring, uploaded and rejected folders.
        /// </summary>
        [StringValue("Changed folder for monitoring")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_LOCAL_FOLDER_CHANGED_FOR_MONITORING,
        [StringValue("Changed folder for uploaded files")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_LOCAL_FOLDER_CHANGED_FOR_UPLOADED,
        [StringValue("Changed folder for rejected files")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_LOCAL_FOLDER_CHANGED_FOR_REJECTED,
        [StringValue("Wrong local folder path for monitoring")]
        [LogEventTypeCategoryAttribute(LogEventCategory.ERROR)] LE_WRONG_LOCAL_FOLDER_FOR_MONITORING,
        [StringValue("Wrong local folder path for uploaded")]
        [LogEventTypeCategoryAttribute(LogEventCategory.ERROR)] LE_WRONG_LOCAL_FOLDER_FOR_UPLOADED,
        [StringValue("Wrong local folder path for rejected")]
        [LogEventTypeCategoryAttribute(LogEventCategory.ERROR)] LE_WRONG_LOCAL_FOLDER_FOR_REJECTED,
        [StringValue("Cloud API URL has been changed")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_CLOUD_API_URL_CHANGED,
        [StringValue("Wrong filename format")]
        [LogEventTypeCategoryAttribute(LogEventCategory.ERROR)] LE_WRONG_FILENAME_FORMAT,
        [StringValue("Monitor is waiting for new files")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_WAITING_NEW_FILES,
        /// <summary>
        /// The message says the sync is paused, although the member name speaks of waiting for the
        /// monitor to start.
        /// </summary>
        [StringValue("Sync paused")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_WAITING_FOR_START_MONITOR,
        [StringValue("Failed to download stones data")]
        [LogEventTypeCategoryAttribute(LogEventCategory.ERROR)] LE_ERROR_GETTING_STONES_DATA,
        [StringValue("Failed to download media statuses")]
        [LogEventTypeCategoryAttribute(LogEventCategory.ERROR)] LE_ERROR_GETTING_MEDIA_STATUS,
        [StringValue("Stones data has been downloaded")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_STONES_DATA_DOWNLOADED,
        /// <summary>
        /// SUCCESS shares its message with LE_FILE_UPLOADED, so a reader of the log sees this event
        /// as a finished upload.
        /// </summary>
        [StringValue("File has been uploaded")]
        [LogEventTypeCategoryAttribute(LogEventCategory.SUCCESS)] LE_URL_OBTAINED_FOR_MEDIA,
        [StringValue("XML file with stone parameters has been uploaded")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_XML_FILE_WITH_STONE_PARAMETERS_UPLOADED,
        [StringValue("Error of uploading XML file with stone parameters")]
        [LogEventTypeCategoryAttribute(LogEventCategory.ERROR)] LE_ERROR_UPLOADING_XML_FILE_WITH_STONE_PARAMETERS,
        [StringValue("Metadata has been extracted from all files")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_METADATA_EXTRACTED_FROM_ALL_FILES_IN_FOLDER,
        [StringValue("Video has been downloaded")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_VIDEO_DOWNLOADED,
        /// <summary>
        /// The severity comes from the category attribute, not from the name: this member has ERROR
        /// in its name but is a WARNING.
        /// </summary>
        [StringValue("Cannot moving to folder")]
        [LogEventTypeCategoryAttribute(LogEventCategory.WARNING)] LE_ERROR_MOVING_TO_FOLDER,
        [StringValue("Add file to waiting url queue")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_ADD_UPLOADED_FILE_TO_WAITING_URL_QUEUE,
        [StringValue("Generate url to uploaded file manually")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_GENERATE_URL_TO_UPLOADED_FILE_MANUALLY,
        [StringValue("Get uploaded files urls")]
        [LogEventTypeCategoryAttribute(LogEventCategory.INFORMATION)] LE_GET_UPLOADED_FILES_URLS,
        /// <summary>
        /// Both folder-attribute failures, this one and the next, are WARNINGs even though their
        /// names start with LE_ERROR.
        /// </summary>
        [StringValue("Cannot set normal attributes to folder")]
        [LogEventTypeCategoryAttribute(LogEventCategory.WARNING)] LE_ERROR_CANNOT_SET_NORMAL_ATTRIBS_TO_FOLDER,
        [StringValue("Cannot remove all read-only attributes from folder")]
        [LogEventTypeCategoryAttribute(LogEventCategory.WARNING)] LE_ERROR_CANNOT_REMOVE_READONLY_ATTRIBS_FROM_FOLDER,
    }
}
