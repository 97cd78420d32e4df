/*
 * Groups contents under container keys and creates each container's list on its first add. Readers
 * get read-only views, and asking for an unknown container returns an empty collection instead of
 * failing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace Torvavo.Core.Introspection
{
    class ContainerContentDictionary<Container, Content>
    {
        private Dictionary<Container, List<Content>> dictionary = new Dictionary<Container, List<Content>>();

        /// <summary>
        /// The keys are copied into a new list, so the returned view does not show containers added
        /// later.
        /// </summary>
        public ReadOnlyCollection<Container> Containers => new ReadOnlyCollection<Container>(dictionary.Keys.ToList<Container>());

        public int Count => dictionary.Count;

        public void Add(Container container, Content content)
        {
            if (!dictionary.ContainsKey(container))
            {
                dictionary.Add(container, new List<Content>());
            }
            dictionary[container].Add(content);
        }

        public Boolean Contains(Container container)
        {
            return dictionary.ContainsKey(container);
        }

        public ReadOnlyCollection<Content> ContentFor(Container container)
        {
            if (dictionary.ContainsKey(container))
            {
                // The view wraps the live list, so contents added later to this container do show
                // through it.
                return new ReadOnlyCollection<Content>(dictionary[container]);
            }
            return new ReadOnlyCollection<Content>(new List<Content>());
        }

    }
}
