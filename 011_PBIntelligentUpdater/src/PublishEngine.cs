/*
 * Runs one publish from a settings file. The XML is deserialized into a PublishProperty,
 * FileOrganization lays out the local files, and FileTransfer runs only if that step succeeds. On
 * either failure a generic publish error is logged, but only while PublishVariable.v_bHasError is
 * still false.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using PBIntelligentUpdater.res;

namespace PBIntelligentUpdater
{
    /// <summary>
    /// Publishes the application that a settings file describes: lays out the files, then transfers them.
    /// </summary>
    public class PublishEngine
    {
        public void doPublish(String xmlFile)
        {
            PublishProperty property;
            XmlSerializer serializer = new XmlSerializer(typeof(PublishProperty));
            // Nothing here catches errors, so a missing or unreadable settings file, or XML that
            // does not deserialize, throws out of doPublish.
            using (FileStream fs = File.OpenRead(xmlFile))
            {
                property = (PublishProperty)serializer.Deserialize(fs);
            }

            FileOrganization organization = new FileOrganization(property);
            if (!organization.PrepareLocalFiles())
            {
                if (!PublishVariable.v_bHasError)
                    PublishLogger.LogError(ResourceMessage.ID_ERROR_PUBLISH);
                return;
            }

            FileTransfer transfer = new FileTransfer(property);
            if (!transfer.TransferFiles() && !PublishVariable.v_bHasError)
                PublishLogger.LogError(ResourceMessage.ID_ERROR_PUBLISH);
        }
    }
}
