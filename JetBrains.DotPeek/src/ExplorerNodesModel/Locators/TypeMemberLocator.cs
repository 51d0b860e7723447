/*
 * Locates the explorer node for a type member by descending the tree: root nodes in the member's
 * PSI module, then the namespace node of its containing type, then the chain of nested type nodes,
 * and finally the member itself. When a level cannot be matched it settles for the deepest node
 * found, and when nothing below the roots matches it falls back to the module's root nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.TreeModels;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Locators
{
  [DotPeekApplicableProvider]
  public class TypeMemberLocator : IAssemblyExplorerLocator
  {
    public bool IsApplicable(object target)
    {
      return target is ITypeMember;
    }

    public ICollection<TreeModelNode> ProvideScope(object target, AssemblyExplorerTreeModel assemblyExplorerTreeModel)
    {
      return assemblyExplorerTreeModel.Roots;
    }

    public ICollection<TreeModelNode> LocateNodes(object target, AssemblyExplorerTreeModel assemblyExplorerTreeModel, ICollection<TreeModelNode> scope)
    {
      var member = target as ITypeMember;
      if (member == null)
        return EmptyList<TreeModelNode>.InstanceList;

      var psiModuleManager = member.GetSolution().GetComponent<PsiModuleManager>();
      // A root matches when the module its explorer node maps to through the PSI module manager is
      // the member's own module.
      var assemblyNodes = scope.Where(node =>
      {
        var explorerNode = node.ToExplorerNode();
        return member.Module == explorerNode.ToPsiModule(psiModuleManager);
      }).ToList();

      var resultNodes = assemblyNodes;
      var result = new List<TreeModelNode>();

      foreach (var node in assemblyNodes)
      {
        // A top-level type has no containing type, so a target that is itself a type element
        // starts the chain from itself.
        var typeElement = member.GetContainingType() ?? member as ITypeElement;
        if (typeElement == null)
          continue;

        var ns = typeElement.GetContainingNamespace();
        var nsNodes = node.Children.Where(node1 =>
          {
            var explorerNode = node1.ToExplorerNode() as DeclaredElementNode;
            if (explorerNode == null)
              return false;
            return DeclaredElementEqualityComparer.ElementComparer.Equals(explorerNode.Envoy.GetValidDeclaredElement(), ns);
          }).ToList();

        if (nsNodes.IsEmpty())
          continue;

        foreach (var nsNode in nsNodes)
        {
          var types = new List<ITypeElement>();
          // Collects the type and its containers innermost first, then reverses; for a member of
          // Inner nested in Outer this gives Outer, Inner, the order in which the tree nests them.
          for (var t = typeElement; t != null; t = t.GetContainingType())
            types.Add(t);
          types.Reverse();

          var parent = nsNode;

          foreach (var type in types)
          {
            var nodeByType = parent.Children.FirstOrDefault(node1 =>
              {
                var explorerNode = node1.ToExplorerNode() as DeclaredElementNode;
                if (explorerNode == null)
                  return false;
                return DeclaredElementEqualityComparer.TypeElementComparer.Equals(explorerNode.Envoy.GetValidDeclaredElement() as ITypeElement, type);
                
              });
            // A missing level leaves parent at the deepest type node found so far, and the
            // remaining types are searched under it.
            if (nodeByType != null)
              parent = nodeByType;
          }

          // Treats two nulls as equal and a null on one side as unequal, since property and event
          // accessors may be absent.
          Func<ITypeMember, ITypeMember, bool> memberEquals = (x, y) =>
            {
              if (x == null && y == null)
                return true;
              if (x != null && y != null)
                return DeclaredElementEqualityComparer.MemberComparer.Equals(x, y);
              return false;
            };

          // The containing type node is recorded first so it is returned when no child node
          // represents the member.
          result.Add(parent);

          var memberNode = parent.Children.FirstOrDefault(node1 =>
          {
            var explorerNode = node1.ToExplorerNode() as DeclaredElementNode;
            if (explorerNode == null)
              return false;

            var possibleMember = explorerNode.Envoy.GetValidDeclaredElement() as ITypeMember;
            if (possibleMember == null)
              return false;

            // A property or event node also matches when the target is one of its accessors, so an
            // accessor resolves to the node of its owning property or event.
            var property = possibleMember as IProperty;
            if (property != null)
            {
              if (memberEquals(property.Getter, member) || memberEquals(property.Setter, member))
                return true;
            }

            var @event = possibleMember as IEvent;
            if (@event != null)
            {
              if (memberEquals(@event.Adder, member) || memberEquals(@event.Remover, member) || memberEquals(@event.Raiser, member))
                return true;
            }

            return memberEquals(possibleMember, member);
            
          });

          if (memberNode != null)
          {
            result.Remove(parent);
            result.Add(memberNode);
          }
        }
      }

      // With no namespace match under any root, the matching root nodes themselves are returned,
      // which may also be empty.
      if (result.IsEmpty())
        return resultNodes;
      return result;
    }
  }
}
