/*
 * Groups contents under container keys. Add creates a list on a container's first use and then
 * appends, so contents keep insertion order and duplicates stay. Containers and ContentFor hand
 * out read-only views, and an unknown container yields an empty collection rather than an error.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace Torvavo.Core.Introspection {
    class ContainerContentLookup<Container, Content> {
        Dictionary<Container, List<Content>> dictionary    = new Dictionary<Container, List<Content>>();

        public ReadOnlyCollection<Container> Containers {
            get {
                // ToList copies the keys, so the returned list is a snapshot that later Adds do
                // not change.
                return new ReadOnlyCollection<Container>(dictionary.Keys.ToList());
            }
        }
        /// <summary>
        /// Counts distinct containers, not the contents stored under them.
        /// </summary>
        public int Count {
            get {
                return dictionary.Count;
            }
        }

        public void Add(Container container, Content content) {
            if(!dictionary.ContainsKey(container)) {
                dictionary.Add(container, new List<Content>());
            }

            dictionary[container].Add(content);
        }
        public bool Contains(Container container) {
            return dictionary.ContainsKey(container);
        }

        public ReadOnlyCollection<Content> ContentFor(Container container) {
            if(dictionary.ContainsKey(container)) {
                // The wrapper sits over the stored list, so contents added later still show
                // through it.
                return new ReadOnlyCollection<Content>(dictionary[container]);
            }
            else {
                return new ReadOnlyCollection<Content>(new List<Content>());
            }
        }
    }
}
