/*
 * Holds one node's name, an optional parent and a set of bool and string fields. Every getter
 * except Name, Enabled and Parent reads from EffectiveNode rather than the node itself. An enabled
 * child therefore reports the values of its nearest disabled ancestor, or of its topmost ancestor
 * when all are enabled, while a disabled node reports its own. Setters always write the node's own
 * fields. Selected, Focused, Expanded and Checked exclude one another, and Pinned and a non-empty
 * Label clear each other.
 */
namespace App {
    public class TreeNode {
        private string name;

        private TreeNode parent;

        private bool enabled = true;

        private bool selected;

        private bool focused;
        private bool expanded;
        private bool isChecked;
        private bool pinned;

        private string label = "";
        private bool locked;
        private bool marked;
        private string caption = "";

        private bool visible;

        public TreeNode() {
        }

        public string Name {
            get => name;
            set => name = value;
        }

        /// <summary>
        /// Example chain A (disabled), then B (enabled), then C (enabled): C and B both resolve to
        /// A. If A were enabled and had no parent, both would still resolve to A as the topmost
        /// node. A node without a parent always resolves to itself.
        /// </summary>
        private TreeNode EffectiveNode {
            get {
                if (Parent == null)
                    return this;
                TreeNode result;

                if (enabled) {
                    TreeNode current = Parent;
                    result = current;
                    while (current != null) {
                        result = current;
                        if (!result.enabled)
                            break;
                        current = current.Parent;
                    }
                }
                else
                    result = this;

                return result;
            }
        }

        /// <summary>
        /// Copies every field except name and enabled, then makes the source node this node's
        /// parent. While this node stays enabled, its getters therefore read through that parent
        /// chain rather than the copied values.
        /// </summary>
        public void CopyFrom(TreeNode other) {
            selected = other.selected;
            focused = other.focused;
            expanded = other.expanded;
            isChecked = other.isChecked;
            pinned = other.pinned;
            label = other.label;
            locked = other.locked;
            marked = other.marked;
            caption = other.caption;
            visible = other.visible;
            parent = other;
        }

        public TreeNode Parent {
            get => parent;
            set => parent = value;
        }

        public bool Enabled {
            get => enabled;
            set => enabled = value;
        }

        public bool Selected {
            get => EffectiveNode.selected;
            set {
                selected = value;
                // Setting one of the four exclusive states to true clears the other three; setting
                // it false leaves them as they were.
                if (selected) {
                    expanded = false;
                    focused = false;
                    isChecked = false;
                }
            }
        }

        public bool Focused {
            get => EffectiveNode.focused;
            set {
                focused = value;
                if (focused) {
                    selected = false;
                    expanded = false;
                    isChecked = false;
                }
            }
        }

        public bool Expanded {
            get => EffectiveNode.expanded;
            set {
                expanded = value;
                if (expanded) {
                    selected = false;
                    focused = false;
                    isChecked = false;
                }
            }
        }

        public bool Checked {
            get => EffectiveNode.isChecked;
            set {
                isChecked = value;
                if (isChecked) {
                    selected = false;
                    focused = false;
                    expanded = false;
                }
            }
        }

        public bool Pinned {
            get => EffectiveNode.pinned;
            set {
                pinned = value;
                // Pinning clears the label, and a non-empty label unpins, so at most one of the
                // two is set on a node's own fields.
                if (pinned) label = "";
            }
        }

        public string Label {
            get => EffectiveNode.label;
            set {
                label = value;
                if (label != "") pinned = false;
            }
        }

        public bool Locked {
            get => EffectiveNode.locked;
            set => locked = value;
        }

        public bool Marked {
            get => EffectiveNode.marked;
            set => marked = value;
        }

        public string Caption {
            get => EffectiveNode.caption;
            set => caption = value;
        }

        public bool Visible {
            get => EffectiveNode.visible;
            set => visible = value;
        }
    }
}
