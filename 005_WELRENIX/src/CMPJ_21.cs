/*
 * Declares entity classes that add no members: a three-level chain rooted at SqlTableInstaller,
 * plus direct subclasses of Release22Patch5 and Release22Patch8, each constructor only calling its
 * base's parameterless constructor.
 */
using System.Data.Sql;
using System.Xml.Serialization;
using DBUtility;
using System.Data.SqlClient;
using ClassLibraryMD;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace WELRENIX
{
    class AuditableEntity : SqlTableInstaller
    {
        public AuditableEntity()
            : base()
        {
        }
    }

    class VersionedEntity : AuditableEntity
    {
        public VersionedEntity()
            : base()
        {
        }

    }

    /// <summary>
    /// Creating one runs the SqlTableInstaller, AuditableEntity and VersionedEntity constructors in
    /// that order before this empty body.
    /// </summary>
    class TimestampedEntity : VersionedEntity
    {
        public TimestampedEntity()
            : base()
        {
        }

    }
    class SecureEntity : Release22Patch5
    {
        public SecureEntity()
            : base()
        {
        }
    }

    class ArchivedEntity : Release22Patch8
    {
        public ArchivedEntity()
            : base()
        {
        }
    }

}
