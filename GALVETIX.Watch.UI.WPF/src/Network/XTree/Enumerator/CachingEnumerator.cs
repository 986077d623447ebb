using System;
using System.Collections.Generic;
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using GALVETIX.Watch.UI.WPF.Network.XTree.Generator;
using System.Linq;

namespace GALVETIX.Watch.UI.WPF.Network.XTree.Enumerator
{
    /// <summary>
    /// Перечислитель узлов для кеширования заполнения записей в дереве серверов
    /// </summary>
    /// <typeparam name="T">Тип объекта с данными о ноде в дереве серверов</typeparam>
    public class CachingEnumerator<T> : BaseNodesEnumerableCollection<T>
    {
        private readonly ITree<T> m_serverTree;
        private readonly HashSet<Pair<TagBase>> m_pairs;
        private readonly TagRelations<T> m_cache;
        private readonly Predicate<INode<T>> m_predicate;
        private readonly Func<INode<T>, HashSet<TagBase>> m_getTags;

        /// <summary>
        /// Конструктор перечислителя
        /// </summary>
        /// <param name="serverTree">Дерево, по которому производится проход</param>
        /// <param name="pairs">Ключи для поиска совпадений среди элементов дерева</param>
        /// <param name="comparer">Сравнивальщик элементов дерева</param>
        /// <param name="predicate">Предикат для отсеивания нужных нам нод</param>
        /// <param name="getTags">Функция, возвращающая теги по ноде</param>
        public CachingEnumerator(ITree<T> serverTree, HashSet<Pair<TagBase>> pairs, IEqualityComparer<T> comparer, Predicate<INode<T>> predicate, 
            Func<INode<T>, HashSet<TagBase>> getTags) :
            base((NodeTree<T>)serverTree)
        {
            m_serverTree = serverTree;
            m_pairs = pairs;
            m_cache = new TagRelations<T>(comparer);
            m_predicate = predicate;
            m_getTags = getTags;
        }

        protected override BaseNodesEnumerableCollection<T> CreateCopy()
        {
            return new CachingEnumerator<T>(m_serverTree, m_pairs, m_cache.Comparer, m_predicate, m_getTags);
        }

        /// <summary>
        /// Records tag links between the current node and each of its ancestors, not only the
        /// direct parent. The predicate is tested on the current node, so a rejected node records
        /// no links to any ancestor.
        /// </summary>
        private static void ProcessNode2(HashSet<Pair<TagBase>> pairs, INode<T> current, TagRelations<T> cache, Predicate<INode<T>> predicate, Func<INode<T>, HashSet<TagBase>> getTags)
        {
            foreach (var parent in EnumParents(current))
            {
                if (predicate == null || predicate(current))
                {
                    // Every pair of non-null tags from the parent and the current node is tried.
                    // With 2 tags on the parent and 3 on the current node, that is 6 combinations
                    // per ancestor.
                    foreach (var combination in GetCombinations(getTags(parent), getTags(current)))
                    {
                        // A pair in forward order is cached as (parent tag, parent data) to (child
                        // tag, child data).
                        if (pairs.Contains(combination))
                        {
                            //Добавляем в кеширование
                            cache.Add(combination.Tag1, parent.Data, combination.Tag2, current.Data);
                        }

                        // The reversed pair is cached from child to parent. Once it matches, the
                        // loop breaks, so later combinations for this ancestor are skipped even if
                        // they would match.
                        var invComb = new Pair<TagBase>(combination.Tag2, combination.Tag1); //Переворачиваем для проверки обратного порядка тегов
                        if (!pairs.Contains(invComb))
                            continue;
                        cache.Add(invComb.Tag1, current.Data, invComb.Tag2, parent.Data);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Cross product of the two tag sets with nulls dropped. If either set is empty, no pairs
        /// are produced.
        /// </summary>
        private static IEnumerable<Pair<TagBase>> GetCombinations(IEnumerable<TagBase> list1, IEnumerable<TagBase> list2)
        {
            return from g in list1.Where(x => x != null)
                   from c in list2.Where(x => x != null)
                   select new { Group = g, Combination = c } into item
                   select new Pair<TagBase>(item.Group, item.Combination);
        }

        /// <summary>
        /// Yields ancestors from the nearest parent up to and including the root, excluding the
        /// node itself.
        /// </summary>
        private static IEnumerable<INode<TC>> EnumParents<TC>(INode<TC> node)
        {
            var curr = node;
            while (curr.Parent != null)
            {
                yield return curr.Parent;
                curr = curr.Parent;
            }
        }

        public override bool MoveNext()
        {
            // Обходим дерево только при перемещении вниз. Вниз - это переход к любому возможному потомку
            // Вверх перемещаться смысла нет - верхние ноды уже обработаны))
            if (base.MoveNext())
            {
                // A node is processed just before the cursor moves onto it. The start node itself
                // is never passed to ProcessNode2.
                if (CurrentNode.Child != null)
                {
                    ProcessNode2(m_pairs, CurrentNode.Child, m_cache, m_predicate, m_getTags);
                    CurrentNode = CurrentNode.Child;
                    return true;
                }

                // Climbs until a sibling exists. Stopping at Root keeps the walk inside the
                // subtree the enumerator started from.
                while (CurrentNode.Parent != null && CurrentNode != Root)
                {
                    if (CurrentNode.Next != null)
                    {
                        ProcessNode2(m_pairs, CurrentNode.Next, m_cache, m_predicate, m_getTags);
                        CurrentNode = CurrentNode.Next;
                        return true;
                    }
                    CurrentNode = CurrentNode.Parent;
                }
            }
            AfterLast = true;
            return false;
        }

        /// <summary>
        /// Запустить перечислитель
        /// </summary>
        /// <returns>Построенный кеш связей тегов по узлам</returns>
        public TagRelations<T> Run()
        {
            // Drives the walk to the end. The cache is filled as a side effect of MoveNext, and
            // the same instance is returned each time.
            do { } while (MoveNext());
            return m_cache;
        }
    }
}
