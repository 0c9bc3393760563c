/*
 * Contracts for script-visible objects: named items, keyed collections that expose a child list,
 * containers that are also named collections, and ordinal lookup by position plus a measure word.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Produire {
    public interface IContainerItem :  IProduireClass {
        string Name { get; }
    }
    public interface IExtraTypeInfo{
        void SetBaseObject(object baseObject);
    }
    public interface IObjectCollection : IProduireClass {
        /// <summary>
        /// Try-style lookup that returns whether the key matched and hands the match out through
        /// value.
        /// </summary>
        bool TryGeyValue(string key, out IProduireClass value);
        IList Children { get; }
    }
    public interface IObjectContainer : IObjectCollection, IProduireClass {
        string Name { get; }
    }
    public interface IOrdinalObject : IProduireClass {
        /// <summary>
        /// Indexed by both a position and a measure word.
        /// </summary>
        object this[int index, string measureWord] { get; }
    }
    public interface IPName {
        bool Contains(string value);
        int Length { get; }
        string Text { get; }
        string this[int index] { get; }
    }
    public interface IPParticle {
        bool Contains(string value); //パーティクル
        bool Contains(IPParticle key); //パーティクル
        void AddNamesTo(List<string> list);
        string Text { get; }
    }
}
