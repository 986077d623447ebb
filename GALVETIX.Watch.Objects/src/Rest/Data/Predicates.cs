/*
 * Predicates that sort IData items into user DTOs, folders, and the rest.
 */
using System;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public static class Predicates
    {
        public static Predicate<IData> IsUser
        {
            get { return x => x is UserDto; }     
        }

        public static Predicate<IData> IsFolder
        {
            get { return x => x is Folder; }
        }

        public static Predicate<IData> IsFiltrable
        {
            // Filtrable means neither a user nor a folder; each property read returns a new
            // delegate.
            get { return x => !(IsUser(x) || IsFolder(x)); }
        }
    }
}
